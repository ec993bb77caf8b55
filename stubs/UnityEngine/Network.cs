// Stand-in for the game engine's legacy network API (Network, NetworkPlayer, NetworkViewID, NetworkView with its remote calls, BitStream): a connection to this machine reaches the game-server stand-in plugged into Network.server and NetworkViewRPC.server; any other address fails.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The seam the game-server stand-in fills: Network.Connect to this machine asks it to accept the client, and Network.Disconnect tells it the client left.</summary>
	public interface INetworkServerStandIn
	{
		bool Accept(NetworkPlayer client, int port);
		void Disconnected(NetworkPlayer client);
	}

	public static class Network
	{
		/// <summary>Set by the game-server stand-in while it listens; null means nothing listens on this machine.</summary>
		public static INetworkServerStandIn server;

		static NetworkPeerType _peerType = NetworkPeerType.Disconnected;
		static NetworkPlayer _server;

		public static NetworkPeerType peerType
		{
			get { return _peerType; }
		}

		public static bool isClient
		{
			get { return _peerType == NetworkPeerType.Client; }
		}

		public static NetworkPlayer player
		{
			get { return new NetworkPlayer("127.0.0.1", 0, 1); }
		}

		public static NetworkPlayer[] connections
		{
			get { return isClient ? new NetworkPlayer[] { _server } : new NetworkPlayer[0]; }
		}

		/// <summary>Connects at once: OnConnectedToServer, or OnFailedToConnect with the error, reaches every behaviour in the world.</summary>
		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			if (_peerType != NetworkPeerType.Disconnected)
				return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			NetworkConnectionError error = NetworkConnectionError.NoError;
			if (!IsThisMachine(IP))
				error = NetworkConnectionError.ConnectionFailed;
			else if (server == null || !server.Accept(player, remotePort))
				error = NetworkConnectionError.ConnectionFailed;
			if (error != NetworkConnectionError.NoError)
			{
				SendToAll("OnFailedToConnect", error);
				return error;
			}
			_server = new NetworkPlayer(IP, remotePort, 0);
			_peerType = NetworkPeerType.Client;
			SendToAll("OnConnectedToServer", null);
			return error;
		}

		public static void Disconnect()
		{
			if (_peerType == NetworkPeerType.Disconnected)
				return;
			_peerType = NetworkPeerType.Disconnected;
			if (server != null)
				server.Disconnected(player);
			SendToAll("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
		}

		/// <summary>The game-server stand-in drops the client: OnDisconnectedFromServer with LostConnection.</summary>
		public static void LoseConnection()
		{
			if (_peerType == NetworkPeerType.Disconnected)
				return;
			_peerType = NetworkPeerType.Disconnected;
			SendToAll("OnDisconnectedFromServer", NetworkDisconnection.LostConnection);
		}

		static void SendToAll(string message, object value)
		{
			foreach (GameObject go in PlayerLoop.gameObjects.ToArray())
			{
				if (go.activeInHierarchy)
					go.SendMessage(message, value);
			}
		}

		static bool IsThisMachine(string address)
		{
			if (string.IsNullOrEmpty(address))
				return false;
			if (string.Equals(address, "localhost", StringComparison.OrdinalIgnoreCase) || string.Equals(address, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
				return true;
			IPAddress ip;
			if (!IPAddress.TryParse(address, out ip))
				return false;
			if (IPAddress.IsLoopback(ip))
				return true;
			try
			{
				foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
				{
					foreach (UnicastIPAddressInformation own in adapter.GetIPProperties().UnicastAddresses)
					{
						if (own.Address.Equals(ip))
							return true;
					}
				}
			}
			catch (NetworkInformationException)
			{
			}
			catch (SocketException)
			{
			}
			return false;
		}
	}

	public enum NetworkPeerType
	{
		Disconnected,
		Client
	}

	public enum NetworkConnectionError
	{
		NoError,
		ConnectionFailed,
		AlreadyConnectedToAnotherServer
	}

	public enum NetworkDisconnection
	{
		LostConnection,
		Disconnected
	}

	public struct NetworkPlayer
	{
		readonly string _ipAddress;
		readonly int _port;
		readonly int _index;

		public NetworkPlayer(string ipAddress, int port, int index)
		{
			_ipAddress = ipAddress;
			_port = port;
			_index = index;
		}

		public string ipAddress
		{
			get { return _ipAddress; }
		}

		public int port
		{
			get { return _port; }
		}

		public override string ToString()
		{
			return _index.ToString();
		}
	}

	public struct NetworkViewID
	{
		readonly int _id;

		public NetworkViewID(int id)
		{
			_id = id;
		}

		public static NetworkViewID unassigned
		{
			get { return new NetworkViewID(0); }
		}

		public static bool operator ==(NetworkViewID a, NetworkViewID b)
		{
			return a._id == b._id;
		}

		public static bool operator !=(NetworkViewID a, NetworkViewID b)
		{
			return a._id != b._id;
		}

		public override bool Equals(object other)
		{
			return other is NetworkViewID && ((NetworkViewID)other)._id == _id;
		}

		public override int GetHashCode()
		{
			return _id;
		}

		public override string ToString()
		{
			return "ViewID " + _id;
		}
	}

	public class NetworkView : Behaviour
	{
		public NetworkViewID viewID { get; set; }

		/// <summary>The call reaches the server while this machine is connected to it.</summary>
		public void RPC(string name, NetworkPlayer target, params object[] args)
		{
			if (Network.isClient && NetworkViewRPC.server != null)
				NetworkViewRPC.server(Network.player, name, args);
		}
	}

	/// <summary>The remote calls between this machine's client and the game-server stand-in.</summary>
	public static class NetworkViewRPC
	{
		/// <summary>Set by the game-server stand-in while it listens: it receives each call a client makes to the server.</summary>
		public static Action<NetworkPlayer, string, object[]> server;

		/// <summary>The server's call: each behaviour of an active object with a NetworkView that has a method of that name runs it; an exception is logged, as the engine does.</summary>
		public static void Deliver(string name, params object[] args)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (GameObject go in PlayerLoop.gameObjects.ToArray())
			{
				if (!go.activeInHierarchy || go.GetComponent<NetworkView>() == null)
					continue;
				foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
				{
					MethodInfo method = behaviour.GetType().GetMethod(name, flags);
					if (method == null)
						continue;
					try
					{
						method.Invoke(behaviour, args);
					}
					catch (TargetInvocationException e)
					{
						Debug.LogException(e.InnerException);
					}
				}
			}
		}
	}

	/// <summary>The state a synchronised object writes and the other side reads back, value by value in the same order.</summary>
	public class BitStream
	{
		readonly List<object> _values = new List<object>();
		int _read;

		public BitStream(bool isWriting)
		{
			this.isWriting = isWriting;
		}

		public bool isWriting { get; private set; }

		public bool isReading
		{
			get { return !isWriting; }
		}

		/// <summary>The written stream turned round for reading.</summary>
		public BitStream ForReading()
		{
			BitStream reader = new BitStream(false);
			reader._values.AddRange(_values);
			return reader;
		}

		public void Serialize(ref bool value) { value = Next(value); }
		public void Serialize(ref int value) { value = Next(value); }
		public void Serialize(ref float value) { value = Next(value); }
		public void Serialize(ref Vector3 value) { value = Next(value); }
		public void Serialize(ref Quaternion value) { value = Next(value); }

		T Next<T>(T value)
		{
			if (isWriting)
			{
				_values.Add(value);
				return value;
			}
			return (T)_values[_read++];
		}
	}
}
