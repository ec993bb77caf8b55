/// <summary>
/// Client connection: connect to a host and port, or disconnect.
/// </summary>
public interface INetworkConnectionClient
{
    void Connect(string host, int port);
    void Disconnect();
}
