/*
 * Keeps the player's lasting progress in PlayerPrefs, where each property reads or writes its own
 * key on every access with nothing cached. Any other code using the same key sees the same value.
 * The readonly prices and tables beside them are fixed numbers.
 */
using UnityEngine;

/// <summary>
/// The player's saved progress, each value stored in PlayerPrefs under its own name. The tables
/// give the price of a shield and the seconds each power-up lasts at each upgrade level.
/// </summary>
public static class SaveData
{
	public static readonly int RainbowShieldPrice = 500;
	public static readonly float InvincibilityTime = 10f;
	/// <summary>
	/// Each table has six entries, indexes 0 to 5. Index 2, for example, gives 7 seconds of sprint
	/// and 14 of magnet.
	/// </summary>
	public static readonly float[] SprintLengths = { 5f, 6f, 7f, 8f, 9f, 10f };
	public static readonly float[] MagnetLengths = { 10f, 12f, 14f, 16f, 18f, 20f };
	public static readonly float[] ScoreMultiplierLengths = { 10f, 12f, 14f, 16f, 18f, 20f };
	public static readonly float[] DoubleJumpLengths = { 10f, 12f, 14f, 16f, 18f, 20f };
	public static readonly float[] CoinBoostTimes = { 10f, 12f, 14f, 16f, 18f, 20f };

	/// <summary>
	/// An unset key reads as 0, so a new player starts with no coins. A set value is kept on disk
	/// once PlayerPrefs.Save runs.
	/// </summary>
	public static int Coins
	{
		get { return PlayerPrefs.GetInt("Coins", 0); }
		set { PlayerPrefs.SetInt("Coins", value); }
	}

	public static int Gems
	{
		get { return PlayerPrefs.GetInt("Gems", 0); }
		set { PlayerPrefs.SetInt("Gems", value); }
	}

	public static int Helmet
	{
		get { return PlayerPrefs.GetInt("Helmet", 0); }
		set { PlayerPrefs.SetInt("Helmet", value); }
	}

	public static int CurrentCharacter
	{
		get { return PlayerPrefs.GetInt("CurrentCharacter", 0); }
		set { PlayerPrefs.SetInt("CurrentCharacter", value); }
	}

	public static int UnopenedBoxes
	{
		get { return PlayerPrefs.GetInt("UnopenedBoxes", 0); }
		set { PlayerPrefs.SetInt("UnopenedBoxes", value); }
	}

	public static int Sprint
	{
		get { return PlayerPrefs.GetInt("Sprint", 0); }
		set { PlayerPrefs.SetInt("Sprint", value); }
	}

	public static int DoubleJump
	{
		get { return PlayerPrefs.GetInt("DoubleJump", 0); }
		set { PlayerPrefs.SetInt("DoubleJump", value); }
	}

	public static int Magnet
	{
		get { return PlayerPrefs.GetInt("Magnet", 0); }
		set { PlayerPrefs.SetInt("Magnet", value); }
	}

	public static int DoubleScore
	{
		get { return PlayerPrefs.GetInt("DoubleScore", 0); }
		set { PlayerPrefs.SetInt("DoubleScore", value); }
	}

	public static int CoinBoost
	{
		get { return PlayerPrefs.GetInt("CoinBoost", 0); }
		set { PlayerPrefs.SetInt("CoinBoost", value); }
	}

	/// <summary>
	/// Stored as 1 or 0, and any stored value above 0 reads as true.
	/// </summary>
	public static bool CompletedTutorial
	{
		get { return PlayerPrefs.GetInt("CompletedTutorial", 0) > 0; }
		set { PlayerPrefs.SetInt("CompletedTutorial", value ? 1 : 0); }
	}

	public static bool ShowingNewDailyMissionTag
	{
		// DailyTaskManager sets this on a new day, and DailyTaskPanel.UpdateTabs shows the
		// new-task tag from it.
		get { return PlayerPrefs.GetInt("ShowingNewDailyMissionTag", 0) > 0; }
		set { PlayerPrefs.SetInt("ShowingNewDailyMissionTag", value ? 1 : 0); }
	}

	/// <summary>
	/// Writes every PlayerPrefs value at once, including keys that other classes set.
	/// </summary>
	public static void SaveAll()
	{
		PlayerPrefs.Save();
	}
}
