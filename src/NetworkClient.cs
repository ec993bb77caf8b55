using UnityEngine;

/// <summary>
/// The client's connection to the game server, through the engine's network. A failed, lost or
/// closed connection is reported by the engine to NetworkConnectionEventHandlerUnityClient.
/// </summary>
internal sealed class NetworkClient : INetworkConnectionClient
{
	private INetworkEventBus networkEventBus;

	public NetworkClient(INetworkEventBus networkEventBus)
	{
		this.networkEventBus = networkEventBus;
	}

	public void Connect(string host, int port)
	{
		networkEventBus.Notify<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectingToServer);
		if (Network.Connect(host, port) == NetworkConnectionError.NoError)
		{
			networkEventBus.Notify<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectedToServer);
		}
	}

	public void Disconnect()
	{
		Network.Disconnect();
	}
}
