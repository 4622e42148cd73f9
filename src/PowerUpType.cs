/// <summary>
/// The kinds of pickup a track cell can hold.
/// </summary>
public enum PowerUpType
{
	Sprint,
	Magnet,
	ScoreMultiplier,
	DailyTaskLetter,
	MysteryBox,
	DoubleJump
}
