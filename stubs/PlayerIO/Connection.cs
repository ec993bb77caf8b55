// Stand-in for the backend client library's Client, Connection and PlayerIOError (PlayerIOClient): what a connection sends goes to the backend stand-in plugged into Connection.backend, and its answers come back as OnMessage.
using System;

namespace PlayerIOClient
{
	public delegate void MessageReceivedEventHandler(object sender, Message e);

	public delegate void DisconnectEventHandler(object sender, string message);

	/// <summary>The seam the backend stand-in fills: it gets each message a connection sends, and answers with connection.Deliver.</summary>
	public interface IBackend
	{
		void OnMessage(Connection connection, Message message);
	}

	public class Client
	{
	}

	public class Connection
	{
		/// <summary>Set by the backend stand-in; while it is null, a sent message finds no backend and the connection drops.</summary>
		public static IBackend backend;

		bool _connected = true;

		public event MessageReceivedEventHandler OnMessage;
		public event DisconnectEventHandler OnDisconnect;

		public bool Connected
		{
			get { return _connected; }
		}

		public void Send(Message message)
		{
			if (!_connected)
				throw new PlayerIOError(ErrorCode.GeneralError, "The connection is closed; '" + message.Type + "' was not sent");
			if (backend == null)
			{
				Drop("No backend answers on this machine");
				return;
			}
			backend.OnMessage(this, message);
		}

		public void Send(string type, params object[] parameters)
		{
			Send(Message.Create(type, parameters));
		}

		/// <summary>The backend's answer: the connection's OnMessage handlers get it.</summary>
		public void Deliver(Message message)
		{
			if (_connected && OnMessage != null)
				OnMessage(this, message);
		}

		public void Disconnect()
		{
			Drop("Disconnected");
		}

		void Drop(string reason)
		{
			if (!_connected)
				return;
			_connected = false;
			if (OnDisconnect != null)
				OnDisconnect(this, reason);
		}
	}

	public enum ErrorCode
	{
		GeneralError,
		AccessDenied
	}

	public class PlayerIOError : Exception
	{
		public PlayerIOError(ErrorCode errorCode, string message) : base(message)
		{
			ErrorCode = errorCode;
		}

		public ErrorCode ErrorCode { get; private set; }
	}
}
