using UnityEngine;

/// <summary>
/// Keeps the cursor locked unless the cursor mode frees it.
/// </summary>
internal sealed class CursorInputPlugin : IInputPlugin
{
	readonly ICursorMode _cursorMode;

	public CursorInputPlugin(ICursorMode cursorMode)
	{
		_cursorMode = cursorMode;
	}

	public void Execute()
	{
		Screen.lockCursor = _cursorMode.currentMode == Mode.Locked;
	}

	public void RegisterComponent(IInputComponent component)
	{
	}

	public void UnregisterComponent(IInputComponent component)
	{
	}
}
