/// <summary>
/// The camera presets of csGranRun, in the order of its CameraTransforms.
/// </summary>
public enum CutsceneCameraTransform
{
	AGR2_MAINMENU
}
