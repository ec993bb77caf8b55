/*
 * Drives the simulation pause menu widget. GetSession shows the widget in its test-mode layout,
 * notifies shown listeners and pauses; IsEnabled hides the widget and unpauses. Clicked routes
 * widget buttons to return to the menu, close the pause screen or teleport to the hangar, and each
 * of these plays a UI select sound and toggles the GUI screen off. A teleport registers an attempt
 * with the cooldown controller, runs only if allowed, and ends the attempt 2.5 seconds later. A
 * view must be set through SetWidget or SetWidgetSimulation before the menu is shown or hidden.
 */
using Fabric;
using System.Collections;
using System.Runtime.CompilerServices;
using Svelto.ES;
using Svelto.IoC;
using Svelto.Tasks;

internal sealed class PauseMenuController : ScoreBaseView, IPauseMenuController, IComponent {
  PauseMenuWidgetSimulation _view;
  /// <summary>
  /// Starts as an empty delegate so _onShow() can be invoked with no listeners and no null check.
  /// </summary>
  System.Action _onShow = () => {};

  /// <summary>
  /// Synchronized locks on this instance, so concurrent add and remove calls cannot lose delegate
  /// updates.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void AddShownListener(System.Action aListener) {
    _onShow += aListener;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void RemoveShownListener(System.Action aListener) {
    _onShow -= aListener;
  }

  [Inject]
  public PauseStateService PauseState { private get; set; }

  [Inject]
  public CommandFactory CommandFactory { private get; set; }

  [Inject]
  public BuildModePresenter ScreenController { private get; set; }

  [Inject]
  public ExplosionDataProvider Grids { private get; set; }

  [Inject]
  public TargetQuery Targets { private get; set; }

  [Inject]
  public CoreRegistry Teams { private get; set; }

  [Inject]
  public ITeleportCooldownController TeleportCooldown { private get; set; }

  public GuiScreens GetScreen() {
    return GuiScreens.PauseMenu;
  }

  public TopBarStyle GetTopBarStyle() {
    return TopBarStyle.OffScreen;
  }

  public ShortCutMode GetShortCutMode() {
    return ShortCutMode.OnlyEsc;
  }

  public bool IsVisible() {
    return true;
  }

  public void SetWidgetSimulation(PauseMenuWidgetSimulation aView) {
    _view = aView;
  }

  public void SetWidget(IPauseMenuWidget aWidget) {
    // A widget of any other type sets the view to null, after which IsActive reports false.
    SetWidgetSimulation(aWidget as PauseMenuWidgetSimulation);
  }

  public AnimationHandle GetSession() {
    _view.Show(PauseMenuWidgetSimulation.MenuType.TestMode);
    _onShow();
    PauseState.SetPaused(true);
    return default(AnimationHandle);
  }

  /// <summary>
  /// Hides the widget and clears the pause before reporting true.
  /// </summary>
  public bool IsEnabled() {
    _view.Hide();
    PauseState.SetPaused(false);
    return true;
  }

  public bool IsActive() {
    // Before any widget is set, the menu counts as inactive.
    if(_view == null) {
      return false;
    }

    return _view.IsActive();
  }

  void _toMenu() {
    Fabric.EventManager.Instance.PostEvent(AudioFabricEvent.Name(AudioFabricGameEvents.UIButtonSelect));
    // After the OpenScreen command runs, the pause screen is toggled off and keyboard shortcuts
    // are turned off.
    CommandFactory.CreateCommand<OpenScreen>(true).Execute();
    ScreenController.HandleGuiInput(GuiScreens.None, GuiInputType.Toggle);
    ScreenController.SetShortCutMode(ShortCutMode.NoKeyboardInputAllowed);
  }

  void _quit() {
    Fabric.EventManager.Instance.PostEvent(AudioFabricEvent.Name(AudioFabricGameEvents.UIButtonSelect));
    ScreenController.HandleGuiInput(GuiScreens.None, GuiInputType.Toggle);
  }

  void _teleport() {
    Fabric.EventManager.Instance.PostEvent(AudioFabricEvent.Name(AudioFabricGameEvents.UIButtonSelect));

    // The attempt is registered before permission is checked, so the cooldown controller sees it
    // even when the teleport is refused.
    TeleportCooldown.TeleportAttemptStarted();

    if(TeleportCooldown.TeleportIsAllowed()) {
      CommandFactory.CreateCommand<TeleportToHangarAction>().Execute();
    }

    ScreenController.HandleGuiInput(GuiScreens.None, GuiInputType.Toggle);

    // Runs whether or not the teleport happened, so every started attempt is ended 2.5 seconds
    // later.
    TaskRunner.Instance.Run(TeleportCooldownWaitToEnd());
  }

  IEnumerator TeleportCooldownWaitToEnd() {
    yield return new UnityEngine.WaitForSeconds(2.5f);
    TeleportCooldown.TeleportAttemptEnded();
  }

  /// <summary>
  /// Button types other than Confirm, Cancel and Teleport are ignored.
  /// </summary>
  public void Clicked(ButtonType aButton) {
    if (aButton == ButtonType.Confirm) {
      _toMenu();
    } else if (aButton == ButtonType.Cancel) {
      _quit();
    } else if (aButton == ButtonType.Teleport){
      _teleport();
    }
  }
}
