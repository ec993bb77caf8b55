/*
 * Presents the robot shop screen and a 3D preview of a machine. Opening switches the prop, shows
 * the view and requests shop data. The rent service then calls _SetupPreview with machine bytes,
 * which sets up the editor on first use, clears an older preview, switches to the model view,
 * names the robot and runs _PopulateMachine on the task runner. _cachedRobotShopMachineData marks
 * whether a preview is held. Closing clears the preview and reports that flag to the prop
 * activator. The view and activator setters must be called before opening.
 */
using Mothership;
using Svelto.DataStructures;
using Svelto.IoC;
using Svelto.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

internal sealed partial class RobotShopPresenter : IRobotShopView, CollectorBase {
  [Inject] internal IEditorCubeFactory EditorCubeFactory { private get; set; }
  [Inject] internal CubeEditorSetup ModelLoader { private get; set; }
  [Inject] internal GarageController ShowroomController { private get; set; }
  [Inject] internal RobotRentService ModelService { private get; set; }
  [Inject] internal RobotShopLoadingPresenter LoadingPresenter { private get; set; }
  RobotShopMainView _view;
  RobotShopModelView _modelView;
  MothershipPropActivator _mothershipPropActivator;
  /// <summary>
  /// Cube objects of the current preview; _ClearExistingPreview destroys them and empties the list.
  /// </summary>
  readonly FasterList<GameObject> _previewCubes = new FasterList<GameObject>();
  byte[] _cachedRobotShopMachineData;

  public void OnDependenciesInjected () {
    ModelService.OnDataRequestedForRobotInfo (_SetupPreview);
  }

  public bool IsActive() {
    return _view.IsActive;
  }

  public void SetMainView(RobotShopMainView view) {
    _view = view;
  }

  public void SetModelView(RobotShopModelView modelView) {
    _modelView = modelView;
    // Closing the model view returns the main view to the showroom layout.
    _modelView.OnCloseRequestedEvent += () => {
      _view.SwitchToShowroomView();
    };
  }

  public void SetPropActivator(MothershipPropActivator mothershipPropActivator) {
    _mothershipPropActivator = mothershipPropActivator;
  }

  public AnimationHandle OpenRobotShop () {
    _mothershipPropActivator.SwitchToRobotShopProp();
    _view.Show();

    ModelService.RequestRobotShopData();

    return default(AnimationHandle);
  }

  public bool CloseRobotShop () {
    // Read before _ClearExistingPreview, which nulls the cached data.
    bool robotOfTheMoonWasShowing = _cachedRobotShopMachineData != null;

    _ClearExistingPreview();
    _view.Hide();
    ShowroomController.SaveSlotName();
    _mothershipPropActivator.OnLeaveRobotShopScreen(robotOfTheMoonWasShowing);

    return true;
  }

  void _SetupPreview(byte[] machineData, string robotName, string gameUserName) {
    LoadingPresenter.NotifyLoading();

    // The editor is set up only when no preview is held, that is, on first use or after a clear.
    if (_cachedRobotShopMachineData == null) {
      ModelLoader.SetupEditor();
    }

    // Reference comparison: the same array instance keeps the existing cubes, while any other
    // array, even one with equal bytes, clears them.
    if (_cachedRobotShopMachineData != machineData) {
      _ClearExistingPreview();
    }

    _view.SwitchToModelView();
    _mothershipPropActivator.SetRobotName(robotName, gameUserName);

    _cachedRobotShopMachineData = machineData;

    MachineModel model = new MachineModel(_cachedRobotShopMachineData);

    TaskRunner.Instance.Run(_PopulateMachine(model));
  }

  void _ClearExistingPreview() {
    for (int i = 0; i < _previewCubes.Count; i++) {
      Object.Destroy(_previewCubes[i]);
    }
    _previewCubes.Clear();

    _cachedRobotShopMachineData = null;
  }

  public void OnScreenShown () {}

  public void OnScreenHidden () {}
}
