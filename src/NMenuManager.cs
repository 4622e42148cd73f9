using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches between the menus, shows the consent form over them, starts play and drives the
/// top bar's coins, gems and score multiplier.
/// </summary>
public class NMenuManager : Singleton<NMenuManager>
{
	public IMenu MainMenu;
	public IMenu MissionsMenu;
	public IMenu SettingsMenu;
	public IMenu CharacterSelectMenu;
	public IMenu ShopMenu;
	public IMenu PurchaseMenu;
	public AVConsentForm ConsentForm;

	public Button CoinsButton;
	public Button GemsButton;
	public Text MultiplierText;

	private IMenu currentMenu;

	void Start()
	{
		CoinsButton.onClick.AddListener(delegate { currentMenu.CoinClick(); });
		GemsButton.onClick.AddListener(delegate { currentMenu.GemClick(); });
		DisplayMainMenu();
	}

	/// <summary>
	/// Runs after every Update, so the main menu, which handles its own back key, has already seen
	/// this frame's Escape.
	/// </summary>
	void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && currentMenu != MainMenu)
		{
			currentMenu.OnBackButtonPressed();
		}
	}

	private void DisplayMenu(IMenu menu)
	{
		if (currentMenu != null)
		{
			currentMenu.Hide();
		}
		currentMenu = menu;
		currentMenu.Show();
	}

	public void DisplayMainMenu()
	{
		DisplayMenu(MainMenu);
	}

	public void DisplayMissionsMenu()
	{
		DisplayMenu(MissionsMenu);
	}

	public void DisplaySettingsMenu()
	{
		DisplayMenu(SettingsMenu);
	}

	public void DisplayCharacterSelect()
	{
		DisplayMenu(CharacterSelectMenu);
	}

	public void DisplayShopMenu()
	{
		DisplayMenu(ShopMenu);
	}

	public void DisplayPurchaseMenu()
	{
		DisplayMenu(PurchaseMenu);
	}

	/// <summary>
	/// The consent form shows over the current menu, which stays current.
	/// </summary>
	public void DisplayConsentForm()
	{
		ConsentForm.Show();
	}

	public void HideConsentForm()
	{
		ConsentForm.Hide();
	}

	public void PlayGame()
	{
		currentMenu.Hide();
		TempData.GameState = GameState.Playing;
	}

	/// <summary>
	/// Shows the score multiplier while it is above 1.
	/// </summary>
	public void UpdateMultiplyerDisplay()
	{
		MultiplierText.text = "x" + TempData.ScoreMultiplier;
		MultiplierText.gameObject.SetActive(TempData.ScoreMultiplier > 1);
	}

	public void SendNotification(string title, string description)
	{
		NotificationDropdown.Instance.ShowNotification(title, description);
	}
}
