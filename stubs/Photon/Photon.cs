// Stand-in for the realtime client library (ExitGames.Client.Photon): operation requests and responses, and a peer whose requests go to the server stand-in plugged into PhotonPeer.server.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	public class OperationRequest
	{
		public byte OperationCode;
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();
	}

	public class OperationResponse
	{
		public byte OperationCode;
		public short ReturnCode;
		public string DebugMessage;
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();

		public object this[byte parameterCode]
		{
			get
			{
				object value;
				Parameters.TryGetValue(parameterCode, out value);
				return value;
			}
			set { Parameters[parameterCode] = value; }
		}
	}

	public enum StatusCode
	{
		Connect,
		Disconnect,
		ExceptionOnConnect
	}

	public enum PeerStateValue
	{
		Disconnected,
		Connected
	}

	public interface IPhotonPeerListener
	{
		void OnOperationResponse(OperationResponse operationResponse);
		void OnStatusChanged(StatusCode statusCode);
	}

	/// <summary>The seam the server stand-in fills: it answers each operation request a connected peer sends.</summary>
	public interface IPhotonServer
	{
		OperationResponse OnOperationRequest(PhotonPeer peer, OperationRequest request);
	}

	public class PhotonPeer
	{
		/// <summary>Set by the server stand-in; while it is null a peer cannot connect.</summary>
		public static IPhotonServer server;

		readonly IPhotonPeerListener _listener;

		public PhotonPeer(IPhotonPeerListener listener)
		{
			_listener = listener;
			PeerState = PeerStateValue.Disconnected;
		}

		public PeerStateValue PeerState { get; private set; }

		public string ServerAddress { get; private set; }

		/// <summary>Connects at once: the listener hears Connect, or ExceptionOnConnect when no server stand-in is there.</summary>
		public bool Connect(string serverAddress, string applicationName)
		{
			ServerAddress = serverAddress;
			if (server == null)
			{
				_listener.OnStatusChanged(StatusCode.ExceptionOnConnect);
				return false;
			}
			PeerState = PeerStateValue.Connected;
			_listener.OnStatusChanged(StatusCode.Connect);
			return true;
		}

		public void Disconnect()
		{
			if (PeerState == PeerStateValue.Disconnected)
				return;
			PeerState = PeerStateValue.Disconnected;
			_listener.OnStatusChanged(StatusCode.Disconnect);
		}

		/// <summary>Sends the request; the server stand-in's response reaches the listener before this returns. False when not connected.</summary>
		public bool OpCustom(OperationRequest operationRequest, bool sendReliable, byte channelId, bool encrypt)
		{
			if (PeerState != PeerStateValue.Connected)
				return false;
			OperationResponse response = server.OnOperationRequest(this, operationRequest);
			if (response != null)
				_listener.OnOperationResponse(response);
			return true;
		}

		public bool OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters, bool sendReliable)
		{
			OperationRequest request = new OperationRequest();
			request.OperationCode = customOpCode;
			if (customOpParameters != null)
				request.Parameters = customOpParameters;
			return OpCustom(request, sendReliable, 0, false);
		}
	}
}
