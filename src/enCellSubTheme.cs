/// <summary>
/// The theme of the track's cells; the tutorial has its own until the first sprint.
/// </summary>
public enum enCellSubTheme
{
	Default,
	Tutorial
}
