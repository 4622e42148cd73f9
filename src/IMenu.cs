using UnityEngine;

/// <summary>
/// Base of every menu. The component sits on an always-active object and shows or hides its Panel,
/// a child of that object.
/// </summary>
public class IMenu : MonoBehaviour
{
	public GameObject Panel;

	public virtual void Show()
	{
		Panel.SetActive(true);
	}

	public virtual void Hide()
	{
		Panel.SetActive(false);
	}

	public virtual void StartCameraTransition()
	{
	}

	public virtual void GemClick()
	{
	}

	public virtual void CoinClick()
	{
	}

	/// <summary>
	/// Back returns to the main menu unless a menu does otherwise.
	/// </summary>
	public virtual void OnBackButtonPressed()
	{
		NMenuManager.Instance.DisplayMainMenu();
	}
}
