/*
 * Drives the game scene frame by frame and checks its menus, ad consent, tutorial gating,
 * purchases, notifications and power-ups by clicking named objects and reading shared static
 * state. Load resets that state, points the default HTTP proxy at one of two local listeners so
 * the location look-up gets the chosen country, clears saved prefs and rebuilds the scene. Start
 * adds the tutorial flag and runs the first frame. Output collects console text written during an
 * action, and Screen dumps the host's object list so visibility can be checked by name. Each test
 * must call Load or Start before it touches menus.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Jobs 1 to 10, in the example's scene. The game's HTTP goes through a look-up stand-in on this
/// machine, answering for a country outside the EEA unless a test asks for one inside it.
/// </summary>
public class SceneTests
{
	/// <summary>
	/// Port 0 lets the OS choose a free port, and Load reads the bound port back from
	/// LocalEndpoint. Both listeners are created once, when the class is first used, and every test
	/// shares them.
	/// </summary>
	static readonly TcpListener Outside = GdprServer.Start(0, "US");
	static readonly TcpListener InEea = GdprServer.Start(0, "DE");

	/// <summary>
	/// Refreshed by every Load from NMenuManager.Instance, so a reference kept from before a reload
	/// points at the previous scene's menus.
	/// </summary>
	NMenuManager menus;

	/// <summary>
	/// Builds the scene on a fresh install and run; the first frame is the caller's.
	/// </summary>
	void Load(TcpListener lookUp)
	{
		// Set before the scene is built, so requests made while the scene starts go to the chosen
		// listener.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)lookUp.LocalEndpoint).Port);
		// These statics outlive a scene load, so each one is reset here or earlier runs would leak
		// coins, progress, consent or game state into the next.
		PlayerPrefs.DeleteAll();
		// Runs after DeleteAll, so the word reset check sees empty prefs.
		DailyTaskManager.Manager.CheckForWordReset();
		AVConsentForm.downloadedEEALocation = false;
		AVConsentForm.isInEEAOrUnknown = false;
		AVConsentForm.shownForm = false;
		TempData.GameState = GameState.Menu;
		TempData.PlayerCurrentCell = new AGCell();
		TempData.CoinSprint = 0;
		TempData.CoinSprintValue = 200;
		TempData.CoinSprintEnabled = false;
		TempData.ShowEndTutorial = false;
		TempData.ScoreMultiplier = 1;
		foreach (Mission mission in Mission.CurrentMissions)
			mission.Progress = 0;
		// Registers the builder that the following LoadScene("Game") call uses to create the
		// scene.
		Host.Scenes["Game"] = GameScene.Build;
		SceneManager.LoadScene("Game");
		menus = NMenuManager.Instance;
	}

	/// <summary>
	/// Always uses the non-EEA listener, so no consent form is in the way. CompletedTutorial is set
	/// before the first frame so that menus built on that frame already see it.
	/// </summary>
	void Start(bool completedTutorial)
	{
		Load(Outside);
		SaveData.CompletedTutorial = completedTutorial;
		Host.Frame();
	}

	/// <summary>
	/// The original writer is restored in finally, so a failing action still leaves the console
	/// working. The result is everything the action wrote.
	/// </summary>
	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	internal static string Screen()
	{
		StringWriter screen = new StringWriter();
		Host.Show(screen);
		return screen.ToString();
	}

	[Fact]
	public void ConsentFormShowsInTheEeaAndStoresTheChoice()
	{
		Load(InEea);
		// One second gives the look-up reply time to arrive before the panel is checked.
		Host.Wait(1);
		GameObject form = menus.ConsentForm.Panel;
		Assert.True(form.activeSelf);
		Assert.True(Host.Click("YesButton"));
		Assert.False(form.activeSelf);
		Assert.True(AVConsentForm.hasPickedConsent && AVConsentForm.personalisedAdsAllowed);
		Assert.Equal("gdpr.consent=true", Advertisement.LastMetaData.ToString());

		Load(InEea);
		Host.Frame();
		Assert.True(Host.Click("NoButton"));
		Assert.True(AVConsentForm.hasPickedConsent);
		Assert.False(AVConsentForm.personalisedAdsAllowed);
		Assert.Equal("gdpr.consent=false", Advertisement.LastMetaData.ToString());
		// After a choice has been made, the form stays hidden even once the look-up has had time
		// to finish.
		Host.Wait(6);
		Assert.False(menus.ConsentForm.Panel.activeSelf);

		Load(InEea);
		// Marking consent as picked before any frame runs keeps the form from ever opening.
		AVConsentForm.hasPickedConsent = true;
		Host.Wait(6);
		Assert.False(menus.ConsentForm.Panel.activeSelf);
	}

	[Fact]
	public void ConsentFormNeverShowsOutsideTheEeaNorWhilePlaying()
	{
		Load(Outside);
		// By six seconds the location has been downloaded, so the hidden panel is a result of the
		// non-EEA answer and not of a missing reply.
		Host.Wait(6);
		Assert.True(AVConsentForm.downloadedEEALocation);
		Assert.False(menus.ConsentForm.Panel.activeSelf);

		Load(InEea);
		Host.Frame();
		// Play starts before the look-up reply can arrive, so the form must stay hidden once a run
		// is underway.
		Host.Click("TapToPlay");
		Host.Wait(6);
		Assert.False(menus.ConsentForm.Panel.activeSelf);
	}

	[Fact]
	public void MainMenuOpensEachMenuEscapeReturnsAndTapToPlayStartsTheGame()
	{
		Start(true);
		Assert.True(menus.MainMenu.Panel.activeSelf);
		Assert.Contains("PetBike(Clone)", Screen());
		// Each key is the name of the button to click, and each value is the menu that button
		// should open.
		Dictionary<string, IMenu> opens = new Dictionary<string, IMenu>
		{
			{ "Settings", menus.SettingsMenu },
			{ "Daily", menus.MissionsMenu },
			{ "Characters", menus.CharacterSelectMenu },
			{ "Shop", menus.ShopMenu }
		};
		foreach (KeyValuePair<string, IMenu> open in opens)
		{
			Assert.True(Host.Click(open.Key));
			Assert.True(open.Value.Panel.activeSelf);
			Assert.False(menus.MainMenu.Panel.activeSelf);
			// Escape takes effect on the next frame, so the panels are checked only after
			// Host.Frame.
			Host.Press(KeyCode.Escape);
			Host.Frame();
			Assert.False(open.Value.Panel.activeSelf);
			Assert.True(menus.MainMenu.Panel.activeSelf);
		}

		Assert.True(Host.Click("TapToPlay"));
		Assert.False(menus.MainMenu.Panel.activeSelf);
		Assert.Equal(GameState.Playing, TempData.GameState);
		Assert.DoesNotContain("PetBike(Clone)", Screen());
	}

	[Fact]
	public void TutorialHidesDailyCharactersShopAndShieldUntilDone()
	{
		Start(false);
		foreach (string name in new[] { "Daily", "Characters", "Shop", "shieldBtn" })
			Assert.False(Host.Click(name));

		SaveData.CompletedTutorial = true;
		// The main menu is displayed again so that it picks up the changed tutorial flag. Screen
		// lists each visible object by its full path on its own line.
		menus.DisplayMainMenu();
		foreach (string name in new[] { "Daily", "Characters", "Shop", "shieldBtn" })
			Assert.Contains("MainMenu/Panel/" + name + "\n", Screen());
	}

	[Fact]
	public void ShieldIsBoughtWithEnoughCoinsElseThePurchaseMenuOpens()
	{
		Start(true);
		// Price plus one coin allows exactly one purchase. The first purchase leaves one coin and
		// one helmet. The second can't be afforded, so both counts stay at 1 and the purchase menu
		// opens instead.
		SaveData.Coins = SaveData.RainbowShieldPrice + 1;
		MenuMain main = (MenuMain)menus.MainMenu;
		Assert.True(Host.Click("shieldBtn"));
		Assert.True(Host.Click("buyShieldBtn"));
		Assert.Equal(1, SaveData.Helmet);
		Assert.Equal(1, SaveData.Coins);
		Assert.False(main.shieldWindow.activeSelf);
		Assert.Equal("1", main.shieldTxt.text);

		Host.Click("shieldBtn");
		Host.Click("buyShieldBtn");
		Assert.Equal(1, SaveData.Helmet);
		Assert.Equal(1, SaveData.Coins);
		Assert.True(menus.PurchaseMenu.Panel.activeSelf);
	}

	[Fact]
	public void BackOnTheMainMenuExitsUnlessTheConsentFormIsUp()
	{
		// The exit request shows up as this console line, so Output is used to detect whether the
		// game tried to exit.
		string exit = "AndroidJavaObject com.unity3d.player.UnityPlayer.currentActivity.U3DToAndroidExit()";
		Assert.Contains(exit, Output(delegate
		{
			Start(false);
			Host.Press(KeyCode.Escape);
			Host.Frame();
		}));
		Assert.DoesNotContain(exit, Output(delegate
		{
			// The consent form opens in the EEA, and while it is open Escape does not exit.
			Load(InEea);
			Host.Frame();
			Host.Press(KeyCode.Escape);
			Host.Frame();
		}));
		Assert.Contains(exit, Output(delegate
		{
			// This block continues in the scene left by the block above. Answering the form closes
			// it, and after that Escape exits again.
			Host.Click("YesButton");
			Host.Press(KeyCode.Escape);
			Host.Frame();
		}));
	}

	[Fact]
	public void MissionsMenuShowsTheWordAndProgressSwitchesTabsAndGoesBack()
	{
		Load(Outside);
		menus.DisplayMissionsMenu();
		Assert.Equal(DailyTaskManager.Manager.GetCurrentWord(), ((MenuMissions)menus.MissionsMenu).dailyTaskPanel.WordText.text);

		Start(true);
		// One letter is awarded before the menu opens, so the letters text is the word's first
		// character and the new-task tag is set. Magnet progress of 2 out of 3 appears in the
		// second mission text.
		DailyTaskManager.Manager.AwardLetter();
		Mission.AddProgressToMissions(MissionType.PickUpMagnet, 2);
		MenuMissions missions = (MenuMissions)menus.MissionsMenu;
		Assert.True(Host.Click("Daily"));
		string word = DailyTaskManager.Manager.GetCurrentWord();
		Assert.Equal(word, missions.dailyTaskPanel.WordText.text);
		Assert.Equal(word.Substring(0, 1), missions.dailyTaskPanel.LettersText.text);
		Assert.True(missions.dailyTaskPanel.NewTaskTag.activeSelf);
		Assert.Equal("Pick up magnets 2/3", missions.missionPanel.MissionTexts[1].text);

		Assert.True(Host.Click("DailyTask"));
		Assert.True(missions.DailyTaskTab.activeSelf);
		Assert.False(missions.MissionTab.activeSelf);
		Assert.Same(missions.selectedSprite, missions.DailyTaskBtnImage.sprite);
		Assert.True(Host.Click("Missions"));
		Assert.True(missions.MissionTab.activeSelf);
		Assert.False(missions.DailyTaskTab.activeSelf);
		Assert.Same(missions.selectedSprite, missions.MissionBtnImage.sprite);

		Assert.True(Host.Click("Back"));
		Assert.True(menus.MainMenu.Panel.activeSelf);
		// Opening the menu a second time clears the new-task tag.
		Host.Click("Daily");
		Assert.False(missions.dailyTaskPanel.NewTaskTag.activeSelf);
		Assert.True(Host.Click("GemsButton"));
		Assert.True(menus.PurchaseMenu.Panel.activeSelf);
	}

	[Fact]
	public void FreeGemsAreGivenOnceAndSaved()
	{
		Start(false);
		// The panel is assembled by hand, with the button as a child of Panel so that Click can
		// find it by name. Host.Frame runs the component's start-up before Show is called.
		MenuFreeGemsInfoPanel freeGems = new GameObject("MenuFreeGemsInfoPanel").AddComponent<MenuFreeGemsInfoPanel>();
		freeGems.Panel = new GameObject("Panel");
		freeGems.Panel.transform.SetParent(freeGems.transform);
		freeGems.ButtonGetFreeGems = new GameObject("ButtonGetFreeGems").AddComponent<UnityEngine.UI.Button>();
		freeGems.ButtonGetFreeGems.transform.SetParent(freeGems.Panel.transform);
		Host.Frame();
		freeGems.Show();

		Assert.True(Host.Click("ButtonGetFreeGems"));
		Assert.Equal(5, SaveData.Gems);
		// Gems are written to the prefs file as a tab-separated "Gems\t5" line. A second click
		// leaves the total at 5.
		Assert.Contains("Gems\t5", File.ReadAllText("PlayerPrefs.txt"));
		Host.Click("ButtonGetFreeGems");
		Assert.Equal(5, SaveData.Gems);
	}

	[Fact]
	public void NotificationsDropOneAfterTheOtherAndALetterShowsTheWord()
	{
		Start(false);
		NotificationDropdown dropdown = NotificationDropdown.Instance;
		menus.SendNotification("First", "one");
		// The second notification is queued while the first is still showing. Timeline: 1.1 s in,
		// the first has slid to y = -15; at 5.1 s the second is showing; at 10.1 s the dropdown is
		// hidden.
		menus.SendNotification("Second", "two");
		Assert.True(dropdown.NotificationObject.activeSelf);
		Assert.Equal("First", dropdown.NotificationTitle.text);
		Host.Wait(1.1f);
		Assert.Equal(-15f, ((RectTransform)dropdown.NotificationObject.transform).anchoredPosition.y);
		Host.Wait(4f);
		Assert.Equal("Second", dropdown.NotificationTitle.text);
		Assert.Equal("two", dropdown.NotificationDescription.text);
		Host.Wait(5f);
		Assert.False(dropdown.NotificationObject.activeSelf);

		// A letter notification shows the word in its two texts and leaves the title empty.
		DailyTaskManager.Manager.AwardLetter();
		string word = DailyTaskManager.Manager.GetCurrentWord();
		Assert.True(dropdown.NotificationObject.activeSelf);
		Assert.Equal(word, dropdown.WordBlack.text);
		Assert.Equal(word.Substring(0, 1), dropdown.WordWhite.text);
		Assert.Equal(string.Empty, dropdown.NotificationTitle.text);
	}

	static int Progress(MissionType type)
	{
		// Find returns null when no current mission has the given type, which throws here, so each
		// type checked must be among the current missions.
		return Mission.CurrentMissions.Find(m => m.Type == type).Progress;
	}

	[Fact]
	public void PowerUpsAtThePlayerTakeEffectCountAndLeaveTheCell()
	{
		Start(false);
		SaveData.DoubleJump = 1;
		// The list is copied first because picking a power-up up removes it from the cell. The
		// magnet at z = 3 is placed out of the player's reach.
		List<PowerUpObject> placed = new List<PowerUpObject>(TempData.PlayerCurrentCell.PowerUps);
		PooledObject far = new GameObject("FarMagnet").AddComponent<PooledObject>();
		far.transform.position = new Vector3(0, 0, 3);
		TempData.PlayerCurrentCell.PowerUps.Add(new PowerUpObject(far, PowerUpType.Magnet));
		Host.Frame();
		Host.Frame();
		// The six power-ups already placed in the cell plus the far magnet make 7.
		Assert.Equal(7, TempData.PlayerCurrentCell.PowerUps.Count);

		Assert.True(Host.Click("TapToPlay"));
		Host.Frame();
		GamePlayer player = GamePlayer.PlayerOb.GetComponent<GamePlayer>();
		Assert.Equal(SaveData.SprintLengths[0], TempData.BoostTimeRemaining);
		Assert.Equal(SaveData.MagnetLengths[0], TempData.MagnetTimeRemaining);
		Assert.True(player.Magnet.MagnetHelmet.activeSelf);
		Assert.Equal(2, TempData.ScoreMultiplier);
		Assert.Contains("MultiplierText: x2\n", Screen());
		Assert.Equal(1, SaveData.UnopenedBoxes);
		Assert.Equal("你获得一个礼物箱!", NotificationDropdown.Instance.NotificationTitle.text);
		Assert.Equal(1, DailyTaskManager.Manager.GetCurrentProgress().Length);
		Assert.True(player.Powerups.CanDoubleJump);
		// With SaveData.DoubleJump set to 1, the duration comes from index 1 of DoubleJumpLengths.
		Assert.Equal(SaveData.DoubleJumpLengths[1], TempData.DoubleJumpTimeRemaining);

		Assert.Equal(6, Progress(MissionType.PickUpPowerup));
		Assert.Equal(1, Progress(MissionType.PickUpMagnet));
		Assert.Equal(1, Progress(MissionType.PickupDoubleScore));
		Assert.Equal(1, Progress(MissionType.PickupDoubleJump));
		Assert.Equal(1, Progress(MissionType.CollectMysteryBoxes));
		// Each picked-up power-up is both deactivated and marked inactive. Only the far magnet is
		// left in the cell, and it stays active.
		Assert.True(placed.TrueForAll(p => !p.mesh.gameObject.activeSelf && !p.mesh.Active));
		Assert.Same(far, Assert.Single(TempData.PlayerCurrentCell.PowerUps).mesh);
		Assert.True(far.gameObject.activeSelf);
	}

	[Fact]
	public void PowerUpTimersShieldAndSprintRunOut()
	{
		Start(false);
		Host.Click("TapToPlay");
		Host.Frame();
		GamePlayer player = GamePlayer.PlayerOb.GetComponent<GamePlayer>();
		// After 10.1 s the magnet, the score multiplier and the double jump from the start-up
		// pickups have all ended.
		Host.Wait(10.1f);
		Assert.False(player.Magnet.MagnetHelmet.activeSelf);
		Assert.Equal(1, TempData.ScoreMultiplier);
		Assert.False(menus.MultiplierText.gameObject.activeSelf);
		Assert.False(player.Powerups.CanDoubleJump);

		Material skin = GamePlayer.PlayerOb.GetComponentsInChildren<SkinnedMeshRenderer>()[0].material;
		player.Powerups.StartShield(new[] { skin });
		// The skin stays fully blended until 1.1 s before the shield ends. Over the next 30 frames
		// it flashes between two values. Then it returns to 0 and a cooldown of 4 to 5 seconds
		// starts.
		Host.Wait(SaveData.InvincibilityTime - 1.1f);
		Assert.Equal(1f, skin.GetFloat("_Blending"));
		HashSet<float> flashes = new HashSet<float>();
		for (int i = 0; i < 30; i++)
		{
			Host.Frame();
			flashes.Add(skin.GetFloat("_Blending"));
		}
		Assert.Equal(2, flashes.Count);
		Host.Wait(0.2f);
		Assert.Equal(0f, skin.GetFloat("_Blending"));
		Assert.InRange(TempData.InvincibilityCooldown, 4f, 5f);
		Assert.Equal(1, Progress(MissionType.UseHelmet));

		GameObject rainbow = csGranRun.Instance.Rainbow;
		// Filling CoinSprint up to its threshold starts the sprint on the next frame, shows the
		// rainbow and raises the threshold from 200 to 500.
		TempData.CoinSprint = TempData.CoinSprintValue;
		Host.Frame();
		Assert.True(rainbow.activeSelf);
		Assert.Equal(500, TempData.CoinSprintValue);
		PooledObject left = new GameObject("LeftOver").AddComponent<PooledObject>();
		left.transform.position = new Vector3(0, 0, 3);
		TempData.PlayerCurrentCell.PowerUps.Add(new PowerUpObject(left, PowerUpType.Sprint));
		AGCell cell = TempData.PlayerCurrentCell;
		// The sprint is still on at its length plus 1.9 s and off 0.2 s later. Its end finishes
		// the tutorial and moves the player to a new cell, and the sprint pickup left in the old
		// cell is deactivated.
		Host.Wait(SaveData.CoinBoostTimes[0] + 1.9f);
		Assert.True(TempData.CoinSprintEnabled);
		Host.Wait(0.2f);
		Assert.False(TempData.CoinSprintEnabled || rainbow.activeSelf);
		Assert.True(SaveData.CompletedTutorial && TempData.ShowEndTutorial);
		Assert.NotSame(cell, TempData.PlayerCurrentCell);
		Assert.False(left.gameObject.activeSelf);
	}
}
