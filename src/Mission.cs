using System.Collections.Generic;

/// <summary>
/// A mission: a goal count of one kind of action. The current missions hold one per MissionType;
/// reaching a goal sends a notification.
/// </summary>
public class Mission
{
	public MissionType Type;
	public string Description;
	public int Goal;
	public int Progress;

	public Mission(MissionType type, string description, int goal)
	{
		Type = type;
		Description = description;
		Goal = goal;
	}

	public static List<Mission> CurrentMissions = new List<Mission>
	{
		new Mission(MissionType.PickUpPowerup, "Pick up power-ups", 10),
		new Mission(MissionType.PickUpMagnet, "Pick up magnets", 3),
		new Mission(MissionType.PickupDoubleScore, "Pick up double scores", 3),
		new Mission(MissionType.PickupDoubleJump, "Pick up double jumps", 3),
		new Mission(MissionType.CollectMysteryBoxes, "Collect mystery boxes", 2),
		new Mission(MissionType.UseHelmet, "Use a helmet", 1)
	};

	/// <summary>
	/// Only unfinished missions of the type count the amount; progress stops at the goal.
	/// </summary>
	public static void AddProgressToMissions(MissionType type, int amount)
	{
		foreach (Mission mission in CurrentMissions)
		{
			if (mission.Type == type && mission.Progress < mission.Goal)
			{
				mission.Progress += amount;
				if (mission.Progress >= mission.Goal)
				{
					mission.Progress = mission.Goal;
					NMenuManager.Instance.SendNotification("Mission complete!", mission.Description);
				}
			}
		}
	}
}
