/// <summary>
/// Whether the player is in the menus or on a run.
/// </summary>
public enum GameState
{
	Menu,
	Playing
}
