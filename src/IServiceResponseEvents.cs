using System;

/// <summary>
/// Subscriptions for request success, failure and timeout, each identified by an int request id,
/// with a matching Report method for each outcome. Failures also carry a uint error code, and every
/// Subscribe method has a matching Unsubscribe.
/// </summary>
internal interface IServiceResponseEvents
{
    void SubscribeToSuccess(Action<int> onSuccess);
    void UnsubscribeFromSuccess(Action<int> onSuccess);
    void SubscribeToFailure(Action<int, uint> onFailure);
    void UnsubscribeFromFailure(Action<int, uint> onFailure);
    void SubscribeToTimeout(Action<int> onTimeout);
    void UnsubscribeFromTimeout(Action<int> onTimeout);
    void ReportSuccess(int requestId);
    void ReportFailure(int requestId, uint errorCode);
    void ReportTimeout(int requestId);
}
