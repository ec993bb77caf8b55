/*
 * Broadcasts service results for an int id (success, failure with an error code, timeout) to
 * listeners kept in three multicast delegates. Subscribing and unsubscribing lock the instance;
 * reporting does not lock.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed class IntEventSource : GameEventRelay, IServiceResponseEvents
{
    private Action<int> onSuccess;
    private Action<int, uint> onFailure;
    private Action<int> onTimeout;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void SubscribeToSuccess(Action<int> listener)
    {
        // Adding the same listener twice makes it run twice per report; removing one that is not
        // subscribed changes nothing.
        onSuccess += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void UnsubscribeFromSuccess(Action<int> listener)
    {
        onSuccess -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void SubscribeToFailure(Action<int, uint> listener)
    {
        onFailure += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void UnsubscribeFromFailure(Action<int, uint> listener)
    {
        onFailure -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void SubscribeToTimeout(Action<int> listener)
    {
        onTimeout += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void UnsubscribeFromTimeout(Action<int> listener)
    {
        onTimeout -= listener;
    }

    public void ReportSuccess(int id)
    {
        // Copying to a local first means an unsubscribe on another thread cannot null the field
        // between the check and the call; listeners run in subscription order.
        Action<int> listeners = onSuccess;
        if (listeners != null)
        {
            listeners(id);
        }
    }

    public void ReportFailure(int id, uint errorCode)
    {
        Action<int, uint> listeners = onFailure;
        if (listeners != null)
        {
            listeners(id, errorCode);
        }
    }

    public void ReportTimeout(int id)
    {
        Action<int> listeners = onTimeout;
        if (listeners != null)
        {
            listeners(id);
        }
    }
}
