/// <summary>
/// Places coin arcs over obstacles; only its jump type is used here.
/// </summary>
public class CoinCurveGenerator
{
	/// <summary>
	/// The kind of jump an arc follows; no script reads a member of it.
	/// </summary>
	public enum JumpType
	{
	}
}
