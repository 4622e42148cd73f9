using System;
using UnityEngine;

/// <summary>
/// The daily task: a word of the day whose letters are picked up one at a time during runs. The
/// word and the letters collected are stored in PlayerPrefs; a new day starts a new word.
/// </summary>
public class DailyTaskManager
{
	private static readonly string[] Words = { "RUN", "JUMP", "COINS", "MAGNET", "RAINBOW", "SHIELD", "DASH" };

	public static readonly DailyTaskManager Manager = new DailyTaskManager();

	private DailyTaskManager()
	{
		CheckForWordReset();
	}

	public string GetCurrentWord()
	{
		return PlayerPrefs.GetString("DailyWord", string.Empty);
	}

	/// <summary>
	/// The letters collected so far, from the start of the word.
	/// </summary>
	public string GetCurrentProgress()
	{
		return GetCurrentWord().Substring(0, PlayerPrefs.GetInt("DailyLetters", 0));
	}

	public void AwardLetter()
	{
		int letters = PlayerPrefs.GetInt("DailyLetters", 0);
		if (letters < GetCurrentWord().Length)
		{
			PlayerPrefs.SetInt("DailyLetters", letters + 1);
		}
		NotificationDropdown.Instance.DisplayLetterNotification();
	}

	public void CheckForWordReset()
	{
		string today = DateTime.Today.ToString("yyyy-MM-dd");
		if (PlayerPrefs.GetString("DailyWordDate", string.Empty) != today)
		{
			PlayerPrefs.SetString("DailyWordDate", today);
			PlayerPrefs.SetString("DailyWord", Words[DateTime.Today.DayOfYear % Words.Length]);
			PlayerPrefs.SetInt("DailyLetters", 0);
			SaveData.ShowingNewDailyMissionTag = true;
		}
	}
}
