/*
 * Callback holder that registers a single-argument action.
 */
using System;

internal interface IValueHandler<T0> : ICallbackBase
{
    void RegisterCallback(Action<T0> callback);
}
