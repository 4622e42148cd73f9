/// <summary>
/// The menu shown when a run ends; the consent form looks it up in the scene.
/// </summary>
public class MenuDeath : IMenu
{
}
