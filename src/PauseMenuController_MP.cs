/// <summary>
/// Single-player pause menu controller that shows the menu in its Multiplayer layout.
/// </summary>
internal sealed class PauseMenuController_MP : PauseMenuController_SP
{
	protected override PauseMenuWidgetSimulation.MenuType menuType
	{
		get { return PauseMenuWidgetSimulation.MenuType.Multiplayer; }
	}
}
