/*
 * Drives the pause menu widget. GetSession shows the widget in this controller's menu type and
 * freezes game time. IsEnabled hides it and restores time. Clicked turns the widget's button
 * signals into leaving the match or closing the menu. SetWidget has to run before GetSession or
 * IsEnabled, since both use the widget directly.
 */
using Svelto.IoC;

/// <summary>
/// The single-player pause menu: Confirm leaves the match for the menu, Cancel closes the menu.
/// Opening it pauses the game and closing it resumes.
/// </summary>
internal class PauseMenuController_SP : PauseMenuListener, IPauseMenuController
{
	PauseMenuWidgetSimulation _view;

	[Inject]
	public PauseStateService PauseState { private get; set; }

	[Inject]
	public CommandFactory CommandFactory { private get; set; }

	[Inject]
	public BuildModePresenter ScreenController { private get; set; }

	protected virtual PauseMenuWidgetSimulation.MenuType menuType
	{
		get { return PauseMenuWidgetSimulation.MenuType.SinglePlayer; }
	}

	public override bool IsVisible()
	{
		return true;
	}

	public void SetWidget(IPauseMenuWidget widget)
	{
		// A widget that is not a PauseMenuWidgetSimulation leaves _view null, and IsActive then
		// reports false.
		_view = widget as PauseMenuWidgetSimulation;
	}

	public override AnimationHandle GetSession()
	{
		_view.Show(menuType);
		PauseState.SetPaused(true);
		return default(AnimationHandle);
	}

	public override bool IsEnabled()
	{
		_view.Hide();
		PauseState.SetPaused(false);
		return true;
	}

	public override bool IsActive()
	{
		return _view != null && _view.IsActive();
	}

	public void Clicked(ButtonType button)
	{
		if (button == ButtonType.Confirm)
		{
			// Confirm runs OpenScreen with true, then toggles the GUI screens and blocks all
			// keyboard shortcuts.
			CommandFactory.CreateCommand<OpenScreen>(true).Execute();
			ScreenController.HandleGuiInput(GuiScreens.None, GuiInputType.Toggle);
			ScreenController.SetShortCutMode(ShortCutMode.NoKeyboardInputAllowed);
		}
		else if (button == ButtonType.Cancel)
		{
			ScreenController.HandleGuiInput(GuiScreens.None, GuiInputType.Toggle);
		}
	}
}
