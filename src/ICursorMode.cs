/*
 * Cursor mode with push and pop operations, plus an event raised when the mode switches.
 */
using System;

public interface ICursorMode
{
    event Action<Mode> OnSwitch;
    Mode currentMode { get; }
    void PushFreeMode();
    void PushNoKeyInputMode();
    void PopFreeMode();
}
