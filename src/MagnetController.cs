using UnityEngine;

/// <summary>
/// Shows the magnet helmet on the player while a magnet lasts.
/// </summary>
public class MagnetController : MonoBehaviour
{
	public GameObject MagnetHelmet;

	public void ShowMagnetHelmet()
	{
		MagnetHelmet.SetActive(true);
	}

	public void HideMagnetHelmet()
	{
		MagnetHelmet.SetActive(false);
	}
}
