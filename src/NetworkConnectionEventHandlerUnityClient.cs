using UnityEngine;

/// <summary>
/// Receives the engine's connection messages and passes them to the connection status handler.
/// </summary>
internal sealed class NetworkConnectionEventHandlerUnityClient : MonoBehaviour
{
	public IConnectionStatusHandlerClient connectionStatusHandler;

	private void OnFailedToConnect(NetworkConnectionError error)
	{
		connectionStatusHandler.OnConnectionFailed(error.ToString());
	}

	private void OnDisconnectedFromServer(NetworkDisconnection info)
	{
		if (info == NetworkDisconnection.LostConnection)
		{
			connectionStatusHandler.OnConnectionLost();
		}
		else
		{
			connectionStatusHandler.OnDisconnected();
		}
	}
}
