// The game's scene as the editor would load it: each GameObject is named after the field that
// holds it, and each menu's panel, a child of the menu, is named Panel.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Creates the whole scene in code, giving each object its components and wiring every public field
/// the scripts read. Add makes a named object under an optional parent, and the other helpers put
/// one component on it. Build then runs through the systems in turn: menu manager, menus, top bar,
/// notifications, world and camera, player, audio, and the current track cell. Objects that a
/// script reveals later are deactivated here, so each starts hidden.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// A null parent leaves the object at the scene root, as the manager, menus, top-bar controls
	/// and other top-level objects are.
	/// </summary>
	static GameObject Add(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		return go;
	}

	static Button AddButton(string name, GameObject parent)
	{
		return Add(name, parent).AddComponent<Button>();
	}

	static Text AddText(string name, GameObject parent)
	{
		return Add(name, parent).AddComponent<Text>();
	}

	/// <summary>
	/// The menu object stays active and only its Panel child is switched off, so every menu starts
	/// hidden until NMenuManager's DisplayMenu calls Show.
	/// </summary>
	static T AddMenu<T>(string name) where T : IMenu, new()
	{
		T menu = Add(name, null).AddComponent<T>();
		menu.Panel = Add("Panel", menu.gameObject);
		menu.Panel.SetActive(false);
		return menu;
	}

	/// <summary>
	/// Every source is set to loop, which keeps ShieldLoop and MagnetLoop playing until
	/// GameAudioController stops them.
	/// </summary>
	static AudioSource AddSource(string name, GameObject parent, string clip)
	{
		AudioSource source = Add(name, parent).AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		source.loop = true;
		return source;
	}

	public static void Build()
	{
		// NMenuManager's Start reads CoinsButton, GemsButton and MainMenu, so these must be wired
		// before that Start runs.
		NMenuManager manager = Add("NMenuManager", null).AddComponent<NMenuManager>();

		MenuMain main = AddMenu<MenuMain>("MainMenu");
		main.TapToPlay = AddButton("TapToPlay", main.Panel);
		main.Settings = AddButton("Settings", main.Panel);
		main.Daily = AddButton("Daily", main.Panel);
		main.Characters = AddButton("Characters", main.Panel);
		main.Shop = AddButton("Shop", main.Panel);
		main.shieldBtn = AddButton("shieldBtn", main.Panel);
		main.shieldTxt = AddText("shieldTxt", main.shieldBtn.gameObject);
		// The window is deactivated only after its two buttons are added, so it and they start
		// hidden.
		main.shieldWindow = Add("shieldWindow", main.Panel);
		main.closeShieldBtn = AddButton("closeShieldBtn", main.shieldWindow);
		main.buyShieldBtn = AddButton("buyShieldBtn", main.shieldWindow);
		main.shieldWindow.SetActive(false);
		main.CharacterBikeManager = Add("CharacterBikeManager", main.gameObject).AddComponent<PetTitleCharacterManager>();
		// A single character, so GetCharacter(0) is the only valid index, and its ObjectData stays
		// null until Load is called.
		main.CharacterBikeManager.Characters = new[] { new PetTitleCharacterManager.Character { ResourcePath = "PetBike" } };
		manager.MainMenu = main;

		MenuMissions missions = AddMenu<MenuMissions>("MissionsMenu");
		missions.Back = AddButton("Back", missions.Panel);
		missions.Missions = AddButton("Missions", missions.Panel);
		missions.DailyTask = AddButton("DailyTask", missions.Panel);
		// The Images sit on the tab buttons' own objects, which take selectedSprite or
		// deselectedSprite.
		missions.MissionBtnImage = missions.Missions.gameObject.AddComponent<Image>();
		missions.DailyTaskBtnImage = missions.DailyTask.gameObject.AddComponent<Image>();
		missions.selectedSprite = new Sprite { name = "selectedSprite" };
		missions.deselectedSprite = new Sprite { name = "deselectedSprite" };
		missions.MissionTab = Add("MissionTab", missions.Panel);
		missions.missionPanel = missions.MissionTab.AddComponent<MissionPanel>();
		// One text per current mission, six here, because MissionPanel.Show indexes
		// CurrentMissions with each text's index. All of these texts share the name MissionText.
		missions.missionPanel.MissionTexts = new Text[Mission.CurrentMissions.Count];
		for (int i = 0; i < missions.missionPanel.MissionTexts.Length; i++)
			missions.missionPanel.MissionTexts[i] = AddText("MissionText", missions.MissionTab);
		missions.DailyTaskTab = Add("DailyTaskTab", missions.Panel);
		missions.dailyTaskPanel = missions.DailyTaskTab.AddComponent<DailyTaskPanel>();
		missions.dailyTaskPanel.WordText = AddText("WordText", missions.DailyTaskTab);
		missions.dailyTaskPanel.LettersText = AddText("LettersText", missions.DailyTaskTab);
		missions.dailyTaskPanel.NewTaskTag = Add("NewTaskTag", missions.DailyTaskTab);
		// The missions tab starts shown and the daily task tab hidden.
		missions.DailyTaskTab.SetActive(false);
		manager.MissionsMenu = missions;

		// Menus with no behaviour of their own are plain IMenu, so their back key returns to the
		// main menu.
		manager.SettingsMenu = AddMenu<IMenu>("SettingsMenu");
		manager.CharacterSelectMenu = AddMenu<IMenu>("CharacterSelectMenu");
		manager.ShopMenu = AddMenu<IMenu>("ShopMenu");
		manager.PurchaseMenu = AddMenu<IMenu>("PurchaseMenu");

		AVConsentForm form = AddMenu<AVConsentForm>("ConsentForm");
		form.YesButton = AddButton("YesButton", form.Panel);
		form.NoButton = AddButton("NoButton", form.Panel);
		manager.ConsentForm = form;

		// The top bar sits at the root, outside every Panel, so it stays visible whichever menu is
		// current.
		manager.CoinsButton = AddButton("CoinsButton", null);
		manager.GemsButton = AddButton("GemsButton", null);
		manager.MultiplierText = AddText("MultiplierText", null);
		// ScoreMultiplier starts at 1, and UpdateMultiplyerDisplay shows this text only above 1.
		manager.MultiplierText.gameObject.SetActive(false);

		NotificationDropdown dropdown = Add("NotificationDropdown", null).AddComponent<NotificationDropdown>();
		dropdown.NotificationObject = Add("NotificationObject", dropdown.gameObject);
		dropdown.NotificationTitle = AddText("NotificationTitle", dropdown.NotificationObject);
		dropdown.NotificationDescription = AddText("NotificationDescription", dropdown.NotificationObject);
		dropdown.WordBlack = AddText("WordBlack", dropdown.NotificationObject);
		dropdown.WordWhite = AddText("WordWhite", dropdown.NotificationObject);
		// Hidden until a notification needs it.
		dropdown.NotificationObject.SetActive(false);

		csGranRun run = Add("csGranRun", null).AddComponent<csGranRun>();
		run.MainCamera = Add("MainCamera", run.gameObject).AddComponent<Camera>();
		// Named after CutsceneCameraTransform.AGR2_MAINMENU, whose value 0 is this preset's index
		// in CameraTransforms.
		GameObject preset = Add("AGR2_MAINMENU", run.gameObject);
		preset.transform.localPosition = new Vector3(0f, 2f, -10f);
		run.CameraTransforms = new[] { preset.transform };
		run.Rainbow = Add("Rainbow", run.gameObject);
		// Hidden until ShowRainbow, and hidden again by DestroyAndCreate.
		run.Rainbow.SetActive(false);

		GamePlayer player = Add("GamePlayer", null).AddComponent<GamePlayer>();
		// GamePlayer.Start reads child 0 four levels down, so Model must be the player's first
		// child. Magnet is added after it for that reason.
		GameObject body = Add("Body", Add("Spine", Add("Hips", Add("Model", player.gameObject))));
		// The texture gives GamePlayer.Start a non-null FirstMaterial to read from the body.
		Material skin = new Material { name = "Skin", mainTexture = new Texture { name = "SkinTexture" } };
		skin.SetFloat("_Blending", 0f);
		body.AddComponent<SkinnedMeshRenderer>().materials = new[] { skin };
		player.Magnet = Add("Magnet", player.gameObject).AddComponent<MagnetController>();
		player.Magnet.MagnetHelmet = Add("MagnetHelmet", player.Magnet.gameObject);
		// Hidden until ShowMagnetHelmet.
		player.Magnet.MagnetHelmet.SetActive(false);

		GameAudioController audio = Add("GameAudioController", null).AddComponent<GameAudioController>();
		audio.Effects = AddSource("Effects", audio.gameObject, "Effects");
		audio.ShieldLoop = AddSource("ShieldLoop", audio.gameObject, "Shield");
		audio.MagnetLoop = AddSource("MagnetLoop", audio.gameObject, "Magnet");
		audio.MenuBack = new AudioClip { name = "MenuBack" };
		audio.MissionComplete = new AudioClip { name = "MissionComplete" };
		audio.PowerUp = new AudioClip { name = "PowerUp" };
		audio.PickupLetter = new AudioClip { name = "PickupLetter" };

		// The track's current cell holds one power-up of each type at the player's position, as a
		// level segment would place them.
		GameObject cell = Add("PlayerCurrentCell", null);
		// One pickup per PowerUpType value, in the enum's order, each named after its type.
		// csGranRun.DestroyAndCreate releases them all and replaces the cell.
		foreach (PowerUpType type in Enum.GetValues(typeof(PowerUpType)))
		{
			PooledObject mesh = Add(type.ToString(), cell).AddComponent<PooledObject>();
			// The position is copied once, so these pickups do not follow the player afterwards.
			mesh.transform.position = player.transform.position;
			mesh.Active = true;
			TempData.PlayerCurrentCell.PowerUps.Add(new PowerUpObject(mesh, type));
		}
	}
}
