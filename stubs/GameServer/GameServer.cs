// Stand-in for the game server: it listens on a port of this machine, takes the client in through the engine's network, puts it in its room, answers the client's events as their names say and sends the events it is asked to. An event travels as its number and its payload's bytes, written field by field in the payload's order.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace GameServerStandIn
{
	public sealed class GameServer : INetworkServerStandIn
	{
		/// <summary>The port the server listens on unless told otherwise.</summary>
		public const int DefaultPort = 25000;

		readonly int _port;
		readonly string[] _events;
		int _nextPlayerId = 1;
		bool _clientConnected;

		/// <summary>The events the server received, by name, in order.</summary>
		public readonly List<string> received = new List<string>();

		GameServer(int port, string[] events)
		{
			_port = port;
			_events = events;
		}

		/// <summary>The server listening on this machine, or null.</summary>
		public static GameServer current { get; private set; }

		/// <summary>Starts listening; events are the event names, each at its number.</summary>
		public static GameServer Listen(int port, string[] events)
		{
			current = new GameServer(port, events);
			Network.server = current;
			NetworkViewRPC.server = current.Receive;
			return current;
		}

		public static void Close()
		{
			current = null;
			Network.server = null;
			NetworkViewRPC.server = null;
		}

		public bool Accept(NetworkPlayer client, int port)
		{
			if (port != _port)
				return false;
			Console.WriteLine("game server: client connected on port " + port);
			_clientConnected = true;
			return true;
		}

		public void Disconnected(NetworkPlayer client)
		{
			Console.WriteLine("game server: client disconnected");
			_clientConnected = false;
		}

		/// <summary>Sends the connected client an event with its payload's bytes.</summary>
		public void Send(string eventName, byte[] payload)
		{
			if (!_clientConnected)
			{
				Console.WriteLine("game server: no client is connected");
				return;
			}
			Console.WriteLine("game server: sent " + eventName);
			NetworkViewRPC.Deliver("ReceiveEvent", Array.IndexOf(_events, eventName), payload);
		}

		void Receive(NetworkPlayer sender, string rpc, object[] args)
		{
			string eventName = _events[(int)args[0]];
			received.Add(eventName);
			Console.WriteLine("game server: received " + eventName + " (" + ((byte[])args[1]).Length + " bytes)");
			switch (eventName)
			{
				case "OnConnectingToRoom":
					Send("OnConnectedToRoom", Ints(_nextPlayerId++));
					break;
				case "RequestTeamBaseModel":
					Send("TeamBase", Ints(0, 100));
					Send("TeamBase", Ints(1, 100));
					break;
				case "RequestFusionTowerModel":
					Send("FusionTower", Ints(0, 0, 50));
					Send("FusionTower", Ints(1, 1, 50));
					break;
			}
		}

		static byte[] Ints(params int[] values)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			foreach (int value in values)
				writer.Write(value);
			return stream.ToArray();
		}
	}
}
