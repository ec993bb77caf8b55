/*
 * Registers callbacks for opened, closed and cancelled events.
 */
using System;

internal interface IEventRegistrar
{
    void RegisterOnOpened(Action onOpened);
    void RegisterOnClosed(Action onClosed);
    void RegisterOnCancelled(Action onCancelled);
}
