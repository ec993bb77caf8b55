/*
 * Exposes a bool event after a world switch, and a parallel task collection for work done while
 * switching.
 */
using System;

public interface IDispatchWorldSwitching
{
    event Action<bool> OnWorldJustSwitched;
    Svelto.Tasks.ParallelTaskCollection OnWorldIsSwitching { get; }
}
