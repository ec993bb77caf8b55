using UnityEngine;

/// <summary>
/// Closes the connection to the game server when its object is destroyed.
/// </summary>
internal sealed class NetworkDisconnectionOnDestroyClient : MonoBehaviour
{
	public INetworkConnectionClient networkConnection;

	private void OnDestroy()
	{
		if (networkConnection != null)
		{
			networkConnection.Disconnect();
		}
	}
}
