/// <summary>
/// Turns the engine's connection callbacks into events on the network event bus.
/// </summary>
internal sealed class ConnectionStatusHandler : IConnectionStatusHandlerClient
{
	private INetworkEventBus networkEventBus;

	/// <summary>
	/// Each callback only notifies the bus given here.
	/// </summary>
	public ConnectionStatusHandler(INetworkEventBus networkEventBus)
	{
		this.networkEventBus = networkEventBus;
	}

	public void OnConnectionFailed(string reason)
	{
		// The failure reason travels with the event as its string payload.
		networkEventBus.Notify<NetworkEvents.NetworkEvent, string>(NetworkEvents.NetworkEvent.OnFailedToConnectToServer, reason);
	}

	public void OnConnectionLost()
	{
		// Loss and disconnection are separate events, each sent with no payload.
		networkEventBus.Notify<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectionLost);
	}

	public void OnDisconnected()
	{
		networkEventBus.Notify<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnDisconnectedFromServer);
	}
}
