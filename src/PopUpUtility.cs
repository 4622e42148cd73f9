using UnityEngine;
using UnityEngine.UI;

public class PopUpUtility : MonoBehaviour
{
	public GameObject topBar;
	public GameObject popUp;
	public Button popUpButton;
	public Button closeButton;

	// Use this for initialization
	void Start ()
	{
		// Listeners are added in Start, so the buttons do nothing before Start runs.
		popUpButton.onClick.AddListener(ClickPopUp);
		closeButton.onClick.AddListener(ClosePopUp);
	}
	
	/// <summary>
	/// Opening the popup hides the top bar.
	/// </summary>
	void ClickPopUp ()
	{
		topBar.SetActive(false);
		popUp.gameObject.SetActive(true);
	}

	/// <summary>
	/// Closing the popup brings the top bar back.
	/// </summary>
	void ClosePopUp ()
	{
		topBar.SetActive(true);
		popUp.gameObject.SetActive(false);
	}
}
