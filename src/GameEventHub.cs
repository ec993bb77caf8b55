/// <summary>
/// Match-wide requests, such as connecting to the game server again.
/// </summary>
internal sealed class GameEventHub
{
	public void ReconnectToServer()
	{
		INetworkConnectionClient connection = ServiceLocator.GetInstance().GetService<NetworkDisconnectionOnDestroyClient>().networkConnection;
		connection.Disconnect();
		connection.Connect(MovementIds.serverAddress, MovementIds.serverPort);
	}
}
