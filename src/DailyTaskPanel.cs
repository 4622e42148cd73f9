using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily task tab: the word of the day, the letters collected and the new-task tag.
/// </summary>
public class DailyTaskPanel : MonoBehaviour
{
	public Text WordText;
	public Text LettersText;
	public GameObject NewTaskTag;

	public void UpdateLetters()
	{
		WordText.text = DailyTaskManager.Manager.GetCurrentWord();
		LettersText.text = DailyTaskManager.Manager.GetCurrentProgress();
	}

	public void UpdateTabs()
	{
		NewTaskTag.SetActive(SaveData.ShowingNewDailyMissionTag);
	}
}
