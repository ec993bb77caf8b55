/// <summary>
/// Client-side callbacks for failed, lost and closed connections; only a failure carries a reason.
/// </summary>
public interface IConnectionStatusHandlerClient
{
    void OnConnectionFailed(string reason);
    void OnConnectionLost();
    void OnDisconnected();
}
