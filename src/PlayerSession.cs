/// <summary>
/// The online session; it listens to the pause menu.
/// </summary>
internal sealed class PlayerSession : PauseMenuListener
{
}
