using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The missions tab: one text per current mission, with its progress toward the goal.
/// </summary>
public class MissionPanel : MonoBehaviour
{
	public Text[] MissionTexts;

	public void Show()
	{
		for (int i = 0; i < MissionTexts.Length; i++)
		{
			Mission mission = Mission.CurrentMissions[i];
			MissionTexts[i].text = mission.Description + " " + mission.Progress + "/" + mission.Goal;
		}
	}
}
