/// <summary>
/// Which keyboard shortcuts a screen allows; the robot shop uses OnlyGUINoSwitching.
/// </summary>
internal enum ShortCutMode
{
	AllShortCuts,
	AnyKeyClear,
	NoKeyboardInputAllowed,
	OnlyEsc,
	OnlyGUINoSwitching,
	SelectedGUINoSwitching
}
