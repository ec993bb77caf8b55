/*
 * Shows the first-move tutorial hint on the first character input with a nonzero vertical or
 * horizontal axis. The flag is static, so this happens once for all instances, and Reset does not
 * clear it.
 */
using Svelto.ES;
using Svelto.ES.Legacy;

internal sealed class FirstMoveHintComponent : IInputHandler, IInputComponent, Svelto.ES.IComponent
  {
    private static bool firstMoveShown;

    public void HandleCharacterInput(InputCharacterData input)
    {
      if (FirstMoveHintComponent.firstMoveShown || input[CharacterInputAxis.VERTICAL] == 0f && input[CharacterInputAxis.HORIZONTAL] == 0f)
        return;
      TutorialUi.ShowFirstMoveHint();
      FirstMoveHintComponent.firstMoveShown = true;
    }

    public void Reset()
    {
    }
  }
