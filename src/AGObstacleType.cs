/// <summary>
/// The kind of an obstacle; no script reads a member of it.
/// </summary>
public enum AGObstacleType
{
}
