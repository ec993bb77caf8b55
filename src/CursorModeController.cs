using System;
using System.Collections.Generic;

/// <summary>
/// A stack of cursor modes: the cursor is locked while the stack is empty.
/// </summary>
internal sealed class CursorModeController : ICursorMode
{
	readonly Stack<Mode> _modes = new Stack<Mode>();

	public event Action<Mode> OnSwitch = delegate { };

	public Mode currentMode
	{
		get { return _modes.Count > 0 ? _modes.Peek() : Mode.Locked; }
	}

	public void PushFreeMode()
	{
		Push(Mode.Free);
	}

	public void PushNoKeyInputMode()
	{
		Push(Mode.NoKeyInput);
	}

	public void PopFreeMode()
	{
		if (_modes.Count > 0)
		{
			_modes.Pop();
			OnSwitch(currentMode);
		}
	}

	void Push(Mode mode)
	{
		_modes.Push(mode);
		OnSwitch(mode);
	}
}
