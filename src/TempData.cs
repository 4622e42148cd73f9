/// <summary>
/// The state of the current run, shared by the player, its power-ups and the menus.
/// </summary>
public static class TempData
{
	public static GameState GameState = GameState.Menu;
	public static enCellSubTheme CurrentSubTheme = enCellSubTheme.Default;
	public static AGCell PlayerCurrentCell = new AGCell();

	/// <summary>
	/// Coins toward the next rainbow sprint, which starts at CoinSprintValue.
	/// </summary>
	public static int CoinSprint;
	public static int CoinSprintValue = 200;
	public static bool CoinSprintEnabled;
	public static float CoinSprintTime;
	public static bool ShowEndTutorial;

	public static float MagnetTimeRemaining;
	public static float BoostTimeRemaining;
	public static float InvincibilityTimeRemaining;
	public static float InvincibilityCooldown;
	public static float SprintTimeRemaining;
	public static float CoinMultiplierTimeRemaining;
	public static float ScoreMultiplierTimeRemaining;
	public static float DoubleJumpTimeRemaining;

	public static int CoinMultiplier = 1;
	public static int ScoreMultiplier = 1;
	public static int PowerupsCollected;
}
