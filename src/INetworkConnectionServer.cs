/// <summary>
/// Starts a server with a connection limit, a port and a NAT flag, or stops it.
/// </summary>
public interface INetworkConnectionServer
{
    void StartServer(int maxConnections, int port, bool useNat);
    void StopServer();
}
