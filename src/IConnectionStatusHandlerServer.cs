/// <summary>
/// Server-side callbacks for when a player, identified by an int id, connects or disconnects.
/// </summary>
public interface IConnectionStatusHandlerServer
{
    void OnPlayerConnected(int playerId);
    void OnPlayerDisconnected(int playerId);
}
