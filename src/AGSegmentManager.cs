/// <summary>
/// Builds the track from segments; the time since the last world transition is shared.
/// </summary>
public class AGSegmentManager
{
	public static float timeSinceTransition;
}
