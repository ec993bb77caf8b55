using Svelto.IoC;
using UnityEngine;

/// <summary>
/// A button that opens its GUI screen when clicked, or closes it when it is open.
/// </summary>
public class GuiScreenButton : MonoBehaviour
{
	public GuiScreens screen;

	[Inject] internal BuildModePresenter GuiNavigator { private get; set; }

	void OnClick()
	{
		GuiNavigator.HandleGuiInput(screen, GuiInputType.Toggle);
	}
}
