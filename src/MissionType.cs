/// <summary>
/// What a mission counts.
/// </summary>
public enum MissionType
{
	PickUpPowerup,
	PickUpMagnet,
	PickupDoubleScore,
	PickupDoubleJump,
	CollectMysteryBoxes,
	UseHelmet
}
