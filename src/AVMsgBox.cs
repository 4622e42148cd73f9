/// <summary>
/// The device's message boxes. These scripts show none, so no dialog is ever up.
/// </summary>
public class AVMsgBox
{
	public static bool IsShowingDialog()
	{
		return false;
	}
}
