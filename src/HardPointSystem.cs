/// <summary>
/// The online hard-point logic; it listens to the pause menu.
/// </summary>
internal class HardPointSystem : PauseMenuListener
{
}
