using UnityEngine;

/// <summary>
/// The run's world: puts the camera at its preset transforms, and shows and ends the rainbow world
/// of a coin sprint.
/// </summary>
public class csGranRun : Singleton<csGranRun>
{
	public Camera MainCamera;
	/// <summary>
	/// One preset per CutsceneCameraTransform value, in the enum's order.
	/// </summary>
	public Transform[] CameraTransforms;
	public GameObject Rainbow;

	public void ApplyInstantCameraTransform(CutsceneCameraTransform which, bool instant)
	{
		Transform preset = CameraTransforms[(int)which];
		MainCamera.transform.position = preset.position;
		MainCamera.transform.localRotation = preset.localRotation;
	}

	public void ShowRainbow()
	{
		Rainbow.SetActive(true);
	}

	/// <summary>
	/// Ends the rainbow world: the current cell's power-ups go back to the pool and a new cell
	/// starts.
	/// </summary>
	public void DestroyAndCreate(bool endTutorial, bool fromRainbow)
	{
		foreach (PowerUpObject powerUp in TempData.PlayerCurrentCell.PowerUps)
		{
			powerUp.Release();
		}
		TempData.PlayerCurrentCell = new AGCell();
		Rainbow.SetActive(false);
	}
}
