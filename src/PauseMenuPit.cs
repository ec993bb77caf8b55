/// <summary>
/// Single-player pause menu controller that shows the menu in its Pit layout.
/// </summary>
internal sealed class PauseMenuPit : PauseMenuController_SP
{
	protected override PauseMenuWidgetSimulation.MenuType menuType
	{
		get { return PauseMenuWidgetSimulation.MenuType.Pit; }
	}
}
