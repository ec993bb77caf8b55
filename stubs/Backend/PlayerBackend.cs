// Stand-in for the web backend: one player's state in memory (PlayerState). It answers the PlayerIO messages a Connection sends and the Photon operations a PhotonPeer sends, applying each to the state.
// To add a request: add its message type (the text the client's StringPool gives) or operation code and a handler to the tables in the constructor, and its data to PlayerState and player.json.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using PlayerIOClient;

namespace Backend
{
	public partial class PlayerBackend : IBackend, IPhotonServer
	{
		/// <summary>The backend the seams last got.</summary>
		public static PlayerBackend Instance { get; private set; }

		public readonly PlayerState state;

		readonly Dictionary<string, Func<Message, Message>> _messages = new Dictionary<string, Func<Message, Message>>();
		readonly Dictionary<byte, Func<OperationRequest, OperationResponse>> _operations = new Dictionary<byte, Func<OperationRequest, OperationResponse>>();

		PlayerBackend(PlayerState state)
		{
			this.state = state;
			_messages.Add("-685558751", ApplyPromoCode);
			_messages.Add("-685551832", RecordEnterGame);
			_messages.Add("-685553479", LoadPremiumFactors);
			_messages.Add("LOAD_CUBE_LIST", LoadEntries);
			_operations.Add(13, LeavePlatoon);
			AddGarage();
			AddScreens();
			AddRobotShop();
		}

		/// <summary>A backend with the data file's player, plugged into both seams.</summary>
		public static PlayerBackend Start()
		{
			Instance = new PlayerBackend(PlayerState.Load());
			Connection.backend = Instance;
			PhotonPeer.server = Instance;
			return Instance;
		}

		/// <summary>A test's own call; nothing else fills the wallet.</summary>
		public void FillWallet(string currency, long amount)
		{
			long held;
			state.wallet.TryGetValue(currency, out held);
			state.wallet[currency] = held + amount;
		}

		/// <summary>Answers with the handler's reply; an unknown type or a message its handler cannot read drops the connection.</summary>
		public void OnMessage(Connection connection, Message message)
		{
			Message reply;
			try
			{
				reply = _messages[message.Type](message);
			}
			catch (Exception e)
			{
				Console.WriteLine("backend: " + message.Type + ": " + e.Message);
				connection.Disconnect();
				return;
			}
			connection.Deliver(reply);
		}

		public OperationResponse OnOperationRequest(PhotonPeer peer, OperationRequest request)
		{
			Func<OperationRequest, OperationResponse> handler;
			if (!_operations.TryGetValue(request.OperationCode, out handler))
				return Error(request, "unknown operation");
			return handler(request);
		}

		static OperationResponse Error(OperationRequest request, string message)
		{
			OperationResponse response = new OperationResponse();
			response.OperationCode = request.OperationCode;
			response.ReturnCode = -1;
			response.DebugMessage = message;
			return response;
		}

		Message ApplyPromoCode(Message message)
		{
			string code = message.GetString(0);
			string text;
			bool applied = state.promoCodes.TryGetValue(code, out text) && !state.redeemedPromoCodes.Contains(code);
			if (!applied)
				return Message.Create(message.Type, false, state.unknownPromoCode);
			state.redeemedPromoCodes.Add(code);
			return Message.Create(message.Type, true, text);
		}

		Message RecordEnterGame(Message message)
		{
			state.enteredGames.Add(new object[] { message.GetString(0), message.GetInt(1), message.GetBoolean(2) });
			return Message.Create(message.Type);
		}

		Message LoadPremiumFactors(Message message)
		{
			state.premiumFactorLoads++;
			return Message.Create(message.Type, state.incomeFactor, state.premiumFactor, state.partyFactor);
		}

		Message LoadEntries(Message message)
		{
			Message reply = Message.Create(message.Type);
			foreach (PlayerState.Entry entry in state.entries)
				reply.Add(entry.id, entry.name, entry.values[0], entry.values[1], entry.values[2], entry.movement, entry.category);
			return reply;
		}

		OperationResponse LeavePlatoon(OperationRequest request)
		{
			if (state.platoonId == null)
				return Error(request, "not in a platoon");
			OperationResponse response = new OperationResponse();
			response.OperationCode = request.OperationCode;
			response[16] = state.platoonId;
			state.platoonId = null;
			return response;
		}
	}
}
