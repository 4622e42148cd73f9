/*
 * Exercises one game component per test, each in a scene holding only the objects it needs. Most
 * tests fill the component's fields directly or by reflection, then run Host frames to drive
 * Awake, OnEnable, Start, Update, coroutines and OnGUI. They then check active flags, transforms,
 * sizes or returned values. Timed waits are whole frames of the host's fixed 1/30 s step, so
 * expected values follow from frame counts. The menu test goes through SceneManager so that a
 * restart can rebuild its scene from the registered builder.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SimpleJSON;
using TorriRo.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Jobs 11 to 24: each component in a scene that holds only the objects it needs.
/// </summary>
public class ComponentTests
{
	/// <summary>
	/// BuildMenus fills these because a scene builder takes no arguments; each reload through the
	/// builder points them at the new objects, which the restart assertions rely on.
	/// </summary>
	static GameObject menuA, menuB, popUp, popUpBlock;

	/// <summary>
	/// xUnit builds a new instance for every test, so this empties the shared static Host scene
	/// before each one; that shared state is also why parallel runs are switched off for the
	/// assembly.
	/// </summary>
	public ComponentTests()
	{
		Host.Clear();
	}

	/// <summary>
	/// Sets a serialized field, as the editor does.
	/// </summary>
	static void Set(object target, string field, object value)
	{
		// Finds fields declared on the object's own type, private ones included; a name that is
		// not found gives a null FieldInfo and so a NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	static GameObject Child(GameObject parent, string name)
	{
		// Created as a root in Host's object list and then parented, so Show prints it as
		// parent/name.
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	[Fact]
	public void PowerBarShowsTheIconOfTheTypeAndLightsTheSegmentsBelowTheValue()
	{
		GameObject go = new GameObject("PowerBar");
		PowerBar bar = go.AddComponent<PowerBar>();
		bar.Magnet = Child(go, "Magnet");
		bar.Shield = Child(go, "Shield");
		bar.DoubleJump = Child(go, "DoubleJump");
		bar.X2 = Child(go, "X2");
		bar.bars = new GameObject[10];
		for (int i = 0; i < bar.bars.Length; i++)
			bar.bars[i] = Child(go, "Bar");
		Host.Frame();

		// With 10 segments, 0.25 is 2.5 segments' worth; the test expects three lit, bars[2] among
		// them, so the part-filled third segment counts as lit.
		bar.SetValues(PowerBar.PowerType.Shield, 0.25f);
		Assert.True(bar.Shield.activeSelf);
		Assert.False(bar.Magnet.activeSelf || bar.DoubleJump.activeSelf || bar.X2.activeSelf);
		Assert.Equal(3, Array.FindAll(bar.bars, b => b.activeSelf).Length);
		Assert.True(bar.bars[2].activeSelf);

		// A value of 0 is expected to hide the whole PowerBar object while still picking the X2
		// icon.
		bar.SetValues(PowerBar.PowerType.X2, 0f);
		Assert.True(bar.X2.activeSelf);
		Assert.False(go.activeSelf);
	}

	/// <summary>
	/// Only MenuA starts active, and the manager's fields are set before its first frame, as a
	/// saved scene would have them; both the first load and the restart's reload run this builder.
	/// </summary>
	static void BuildMenus()
	{
		GameObject canvas = new GameObject("Canvas");
		((RectTransform)canvas.transform).sizeDelta = new Vector2(1080, 1920);
		MenuManager manager = canvas.AddComponent<MenuManager>();
		menuA = Child(canvas, "MenuA");
		menuB = Child(canvas, "MenuB");
		menuB.SetActive(false);
		popUp = Child(canvas, "PopUp");
		popUp.SetActive(false);
		popUpBlock = Child(canvas, "PopUpBlock");
		popUpBlock.SetActive(false);
		GameObject blocker = Child(canvas, "TransitionBlocker");
		blocker.SetActive(false);
		Set(manager, "currectMenu", menuA);
		Set(manager, "canvasRect", canvas.transform);
		Set(manager, "popUpBlock", popUpBlock);
		Set(manager, "popUpBlockImage", popUpBlock.AddComponent<Image>());
		Set(manager, "transitionBlocker", blocker);
	}

	[Fact]
	public void MenuManagerSlidesToTheNewMenuOpensAndClosesPopUpsAndRestartsTheLevel()
	{
		Host.Scenes["Menus"] = BuildMenus;
		SceneManager.LoadScene("Menus");
		// LoadScene has cleared the scene and run BuildMenus; this frame wakes the new components
		// before Instance is read.
		Host.Frame();
		MenuManager manager = MenuManager.Instance;

		manager.GoToMenu(menuB);
		// 0.5 s at 1/30 s a frame is 15 frames, after which MenuB is expected in place at y 0 and
		// MenuA hidden.
		Host.Wait(0.5f);
		Assert.False(menuA.activeSelf);
		Assert.True(menuB.activeSelf);
		Assert.Equal(0f, ((RectTransform)menuB.transform).anchoredPosition.y);

		manager.ShowPopUp(popUp);
		Assert.True(popUp.activeSelf && popUpBlock.activeSelf);
		// 18 frames for the pop-up to grow to full scale and for the block's alpha to reach 0.86,
		// compared to three decimals.
		Host.Wait(0.6f);
		Assert.Equal(1f, popUp.transform.localScale.x);
		Assert.Equal(0.86f, popUpBlock.GetComponent<Image>().color.a, 3);

		manager.ClosePopUp();
		Host.Wait(0.6f);
		Assert.False(popUp.activeSelf || popUpBlock.activeSelf);

		GameObject oldMenu = menuA;
		manager.RestartLevel();
		// The Object == overload treats a destroyed object as null, so this checks that the reload
		// destroyed the old menu while the static field now holds the rebuilt one.
		Assert.True(oldMenu == null);
		Assert.True(menuA.activeSelf);
		Assert.False(MenuManager.Instance == null);
	}

	[Fact]
	public void MissionBadgesGiveTheBadgeOfAListedLevelAndMoreComingSoonForOthers()
	{
		MissionBadges badges = new GameObject("MissionBadges").AddComponent<MissionBadges>();
		badges.MoreComingSoon = new GameObject("MoreComingSoon");
		MissionBadges.Badge first = new MissionBadges.Badge { LevelsShownAt = new[] { 1, 2 }, BadgeIcon = new GameObject("First") };
		MissionBadges.Badge second = new MissionBadges.Badge { LevelsShownAt = new[] { 5 }, BadgeIcon = new GameObject("Second") };
		badges.AllBadges = new[] { first, second };
		Host.Frame();

		Assert.Same(badges, MissionBadges.Instance);
		Assert.Same(first.BadgeIcon, badges.GetBadgeAtLevel(2));
		Assert.Same(second.BadgeIcon, badges.GetBadgeAtLevel(5));
		// Level 3 is in neither LevelsShownAt list, so the MoreComingSoon object is expected.
		Assert.Same(badges.MoreComingSoon, badges.GetBadgeAtLevel(3));
	}

	[Fact]
	public void NoJumpZoneHoldsPointsInsideItWhileActive()
	{
		GameObject go = new GameObject("NoJumpZone");
		go.transform.position = new Vector3(100, 0, 0);
		go.AddComponent<NoJumpZone>().Radius = 2;
		// Before any frame the component has not woken, so the zone is not yet counted.
		Assert.False(NoJumpZone.IsInNoJumpZone(new Vector3(101, 0, 0)));
		Host.Frame();

		Assert.True(NoJumpZone.IsInNoJumpZone(new Vector3(101, 0, 0)));
		// Distance 1 is inside radius 2; a point exactly 2 away is expected outside, so the edge
		// does not count.
		Assert.False(NoJumpZone.IsInNoJumpZone(new Vector3(102, 0, 0)));
		go.SetActive(false);
		// Host never calls OnDisable, so this expects the zone to check its object's active state
		// itself.
		Assert.False(NoJumpZone.IsInNoJumpZone(new Vector3(101, 0, 0)));
		UnityEngine.Object.Destroy(go);
		Assert.False(NoJumpZone.IsInNoJumpZone(new Vector3(101, 0, 0)));
	}

	[Fact]
	public void PooledObjectsAreCachedAndRecycledByRenderersOrObjectAndReleasedOnce()
	{
		GameObject go = new GameObject("PowerUp");
		MeshRenderer mesh = Child(go, "Mesh").AddComponent<MeshRenderer>();
		PooledObject pooled = go.AddComponent<PooledObject>();
		pooled.Active = true;
		Host.Frame();
		// The frame lets the pooled object fill its caches, and Renderers is expected to find the
		// child's MeshRenderer.
		Assert.Same(go, pooled.gameObjCached);
		Assert.Same(go.transform, pooled.transformCached);
		Assert.Equal(new[] { mesh }, pooled.Renderers);

		pooled.DisableRenderers = true;
		PoolingManager.Recycle(pooled);
		// With DisableRenderers set, recycling is expected to switch off the renderers but leave
		// the object active.
		Assert.False(pooled.Active || mesh.enabled);
		Assert.True(go.activeSelf);

		pooled.DisableRenderers = false;
		PowerUpObject powerUp = new PowerUpObject(pooled, PowerUpType.Magnet);
		powerUp.Release();
		Assert.False(go.activeSelf);
		go.SetActive(true);
		// The object was already released once, so a second Release on the same PowerUpObject is
		// expected to leave the reactivated object alone.
		powerUp.Release();
		Assert.True(go.activeSelf);
	}

	[Fact]
	public void SaleManagerFindsWeekendSalesAndCountsDown()
	{
		DateTime monday = new DateTime(2026, 12, 14);
		// From a Monday, the next Monday is 7 days on rather than the same day, and the next
		// Saturday is 5 days on.
		Assert.Equal(monday.AddDays(7), SaleManager.Next(monday, DayOfWeek.Monday));
		Assert.Equal(monday.AddDays(5), SaleManager.Next(monday, DayOfWeek.Saturday));
		DayOfWeek today = DateTime.Now.DayOfWeek;
		// Uses the real clock: only Saturday and Sunday count as sale days.
		Assert.Equal(today == DayOfWeek.Saturday || today == DayOfWeek.Sunday, SaleManager.IsSaleDay());
		// Only the format is checked, because the countdown values depend on the current time.
		Assert.Matches(@"^\d+ DAYS \d\d:\d\d:\d\d$", SaleManager.TimeUntilSaleEnd());
		Assert.Matches(@"^\d+ DAYS \d\d:\d\d:\d\d$", SaleManager.TimeUntilNextSale());
	}

	[Fact]
	public void PluginReciverListsTheMessagesSentToItUntilCleared()
	{
		GameObject go = new GameObject("PluginReciver");
		go.AddComponent<PluginReciver>().SubscriptionCallback("renewed");
		go.SendMessage("MessageReceiver", "bought");
		Host.Frame();
		// The frame's OnGUI draws one label listing both messages, each followed by a line break.
		Assert.Contains("GUI: renewed\nbought\n\n", SceneTests.Screen());

		Host.PressGui("Clear");
		// The press is seen only during the next frame's OnGUI and is then forgotten; the second
		// frame redraws the labels from the cleared list.
		Host.Frame();
		Host.Frame();
		Assert.Contains("GUI: \nGUI: SetUp", SceneTests.Screen());
	}

	[Fact]
	public void AVFileWritesReadsBackAndOverwritesAndThrowsForAnUnknownPath()
	{
		Assert.False(AVFile.Exists("save.json"));
		// An unknown path is expected to throw KeyNotFoundException rather than give null or empty
		// text.
		Assert.Throws<KeyNotFoundException>(() => AVFile.ReadAllText("save.json"));
		AVFile.WriteAllText("save.json", "first");
		AVFile.WriteAllText("save.json", "second");
		Assert.True(AVFile.Exists("save.json"));
		Assert.Equal("second", AVFile.ReadAllText("save.json"));
	}

	[Fact]
	public void JsonParseReadsNestedValuesAndFailsOnBadText()
	{
		JSONNode node = JSON.Parse("{\"player\":{\"name\":\"Ro\",\"scores\":[10,20]}}");
		Assert.Equal("Ro", node["player"]["name"].Value);
		// Numbers come back through Value as their text, so the second score compares as "20".
		Assert.Equal("20", node["player"]["scores"][1].Value);
		Assert.ThrowsAny<Exception>(() => JSON.Parse("{\"player\":"));
	}

	static Vector2 FitBanner(float maxWidth, float maxHeight)
	{
		// Each call leaves its banner in the scene, so later frames also update earlier banners;
		// only the new one's size is read.
		AdResizer resizer = new GameObject("Banner").AddComponent<AdResizer>();
		Set(resizer, "originalWidth", 320f);
		Set(resizer, "originalHeight", 50f);
		Set(resizer, "maxWidth", maxWidth);
		Set(resizer, "maxHeight", maxHeight);
		Host.Frame();
		return ((RectTransform)resizer.transform).sizeDelta;
	}

	[Fact]
	public void AdResizerFitsTheBannerByWidthOrByHeightAndAdAdjusterPlacesItsHolder()
	{
		// The banner is 320 by 50, a ratio of 6.4. Fitting 640 wide gives a height of 100, within
		// 200. With a limit of 80, height 100 is too tall, so the fit goes by height: 80 × 6.4 =
		// 512.
		Vector2 byWidth = FitBanner(640, 200);
		Assert.Equal(640f, byWidth.x);
		Assert.Equal(100f, byWidth.y);
		Vector2 byHeight = FitBanner(640, 80);
		Assert.Equal(512f, byHeight.x);
		Assert.Equal(80f, byHeight.y);

		AdAdjuster adjuster = new GameObject("AdAdjuster").AddComponent<AdAdjuster>();
		adjuster.holder = new GameObject("Holder");
		adjuster.holder.transform.localPosition = new Vector3(0, 5, 0);
		adjuster.cam = new GameObject("Camera").AddComponent<Camera>();
		Host.Frame();
		Assert.Equal(0f, adjuster.holder.transform.localPosition.y);
	}

	static float ScaleFor(float minRatio)
	{
		ScaleIfBelowScreenRatio scaler = new GameObject("Scaler").AddComponent<ScaleIfBelowScreenRatio>();
		scaler.minRatio = minRatio;
		scaler.XScale = 0.8f;
		scaler.yScale = 0.8f;
		Host.Frame();
		return scaler.transform.localScale.x;
	}

	[Fact]
	public void ScaleIfBelowScreenRatioScalesOnlyBelowTheRatio()
	{
		Assert.Equal(0.8f, ScaleFor(2f));
		Assert.Equal(1f, ScaleFor(1.5f));
	}

	[Fact]
	public void ScrollTextureMovesTheOffsetAndWrapsAtOne()
	{
		GameObject go = new GameObject("Ground");
		MeshRenderer mesh = go.AddComponent<MeshRenderer>();
		mesh.materials = new[] { new Material() };
		ScrollTexture scroll = go.AddComponent<ScrollTexture>();
		scroll.meshRenderer = mesh;
		Set(scroll, "scrollSpeed", 12f);
		Host.Frame();
		// 12 × 1/30 = 0.4 per frame; three frames give 1.2, which the test expects wrapped back to
		// 0.2.
		Assert.Equal(0.4f, mesh.material.GetTextureOffset("_MainTex").y, 3);
		Host.Frame();
		Host.Frame();
		Assert.Equal(0.2f, mesh.material.GetTextureOffset("_MainTex").y, 3);
	}

	[Fact]
	public void PopUpUtilityOpensAndClosesThePopUpWithTheTopBarAndDestroyItHides()
	{
		PopUpUtility utility = new GameObject("PopUpUtility").AddComponent<PopUpUtility>();
		utility.topBar = new GameObject("TopBar");
		utility.popUp = new GameObject("PopUp");
		utility.popUp.SetActive(false);
		utility.popUpButton = new GameObject("Open").AddComponent<Button>();
		utility.closeButton = new GameObject("Close").AddComponent<Button>();
		Host.Frame();

		// Click invokes onClick directly, and finds each button only because objects named Open
		// and Close with Buttons are active.
		Assert.True(Host.Click("Open"));
		Assert.True(utility.popUp.activeSelf);
		Assert.False(utility.topBar.activeSelf);
		Assert.True(Host.Click("Close"));
		Assert.False(utility.popUp.activeSelf);
		Assert.True(utility.topBar.activeSelf);

		utility.topBar.AddComponent<DestroyIt>().Des();
		// activeSelf on a destroyed object still reports its last flag in this host, so a false
		// here means Des deactivated the bar.
		Assert.False(utility.topBar.activeSelf);
	}

	[Fact]
	public void ObstacleOverrideResetsEachOverrideToItsDefault()
	{
		ObstacleOverride obstacle = new GameObject("Obstacle").AddComponent<ObstacleOverride>();
		obstacle.DefaultHitSoundToPlay = AGObstacleDefinition.HitSound.METAL;
		obstacle.DefaultIdleSoundToPlay = AGObstacleDefinition.IdleSound.BUS_MOVING;
		obstacle.DefaultAnimationToPlay = AGObstacleDefinition.AnimationType.SWIM;
		obstacle.animationToPlay = AGObstacleDefinition.AnimationType.HIT_DUCK;
		// hitSoundToPlay and idleSoundToPlay start at their enum defaults, while animationToPlay
		// was set to another value first, so each reset is seen to overwrite the field with its
		// default.
		obstacle.ResetHitSoundToDefault();
		obstacle.ResetIdleSoundToDefault();
		obstacle.ResetAnimationToDefault();
		Assert.Equal(AGObstacleDefinition.HitSound.METAL, obstacle.hitSoundToPlay);
		Assert.Equal(AGObstacleDefinition.IdleSound.BUS_MOVING, obstacle.idleSoundToPlay);
		Assert.Equal(AGObstacleDefinition.AnimationType.SWIM, obstacle.animationToPlay);
	}
}
