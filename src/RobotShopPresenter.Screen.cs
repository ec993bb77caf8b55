using System.Collections;
using UnityEngine;

/// <summary>
/// The robot shop as a screen of the GUI navigator, and the preview's cubes built from the robot's
/// machine data.
/// </summary>
internal sealed partial class RobotShopPresenter {
  public GuiScreens GetScreen() {
    return GuiScreens.RobotShop;
  }

  public TopBarStyle GetTopBarStyle() {
    return TopBarStyle.OffScreen;
  }

  public ShortCutMode GetShortCutMode() {
    return ShortCutMode.OnlyGUINoSwitching;
  }

  public bool IsVisible() {
    return IsActive();
  }

  public AnimationHandle GetSession() {
    return OpenRobotShop();
  }

  public bool IsEnabled() {
    return CloseRobotShop();
  }

  /// <summary>
  /// Builds every cube of the model, then ends the loading that the preview's setup began.
  /// </summary>
  IEnumerator _PopulateMachine(MachineModel model) {
    for (int i = 0; i < model.GetCubeCount(); i++) {
      _previewCubes.Add(EditorCubeFactory.BuildStaticCube(model.GetCubeType(i), model.GetCubePosition(i), Quaternion.identity, TargetType.Player));
    }
    yield return null;

    LoadingPresenter.NotifyLoadingDone();
  }
}
