/// <summary>
/// Cursor modes.
/// </summary>
public enum Mode
{
	Locked,
	Free,
	NoKeyInput
}
