/*
 * Callback holder that takes a two-argument action through SetCallBack.
 */
using System;

internal interface IDualArgCallback<T0, T1> : ICallbackBase
{
    void SetCallBack(Action<T0, T1> callback);
}
