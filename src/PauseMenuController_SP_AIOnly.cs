/// <summary>
/// Behaves exactly as the single-player pause menu controller, including the SinglePlayer layout.
/// </summary>
internal sealed class PauseMenuController_SP_AIOnly : PauseMenuController_SP
{
}
