// Part of the web backend stand-in: the hangar screens' messages (tech tree, welcome flag, last battle score, shop data), answered from the "screens" section of Backend/player.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using PlayerIOClient;

namespace Backend
{
	public class ScreensState
	{
		public class Cube
		{
			public uint id;
			public string name;
			public string sprite;
			public string label;
			public string tier;
			public uint level;
			/// <summary>Unlockable, Locked, NonPremium, Unlocked or PlayerLevelLocked.</summary>
			public string state;
			/// <summary>Seconds the cube's premium offer runs from the list's first load; 0 for none.</summary>
			public float offerSeconds;
		}

		public List<Cube> techTree;
		public bool welcome;
		/// <summary>The last battle's score values, in the order the client's score request reads them.</summary>
		public uint ryu, ryv, ryx, ryz;
		/// <summary>Price by cube id of what the shop sells.</summary>
		public Dictionary<uint, uint> shop;
		public int shopDataLoads;

		public static ScreensState Load()
		{
			string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Backend", "player.json"));
			return JsonDocument.Parse(json).RootElement.GetProperty("screens").Deserialize<ScreensState>(new JsonSerializerOptions { IncludeFields = true });
		}
	}

	public partial class PlayerBackend
	{
		public ScreensState screens;
		/// <summary>Each cube's offer end, by cube id, set at the tech tree's first load.</summary>
		readonly Dictionary<uint, DateTime> _offerEnds = new Dictionary<uint, DateTime>();

		void AddScreens()
		{
			screens = ScreensState.Load();
			_messages.Add("LOAD_TECHTREE", LoadTechTree);
			_messages.Add("GET_IS_FIRST_BATTLE", delegate(Message message) { return Message.Create(message.Type, screens.welcome); });
			_messages.Add("LOAD_LAST_RESULTS", delegate(Message message) { return Message.Create(message.Type, screens.ryu, screens.ryv, screens.ryx, screens.ryz); });
			_messages.Add("LOAD_SPECIAL_ITEM_LIST", LoadShopData);
		}

		/// <summary>A test's own call: messages of this type get no answer from now on.</summary>
		public void Hold(string type)
		{
			Connection.backend = new Holding(this, type);
		}

		Message LoadTechTree(Message message)
		{
			Message reply = Message.Create(message.Type);
			foreach (ScreensState.Cube cube in screens.techTree)
			{
				if (!_offerEnds.ContainsKey(cube.id))
					_offerEnds[cube.id] = DateTime.UtcNow.AddSeconds(cube.offerSeconds);
				float left = (float)Math.Max(0, (_offerEnds[cube.id] - DateTime.UtcNow).TotalSeconds);
				reply.Add(cube.id, cube.name, cube.sprite, cube.label, cube.tier, cube.level, cube.state, left);
			}
			return reply;
		}

		Message LoadShopData(Message message)
		{
			screens.shopDataLoads++;
			Message reply = Message.Create(message.Type);
			foreach (KeyValuePair<uint, uint> item in screens.shop)
				reply.Add(item.Key, item.Value);
			return reply;
		}

		sealed class Holding : IBackend
		{
			readonly PlayerBackend _backend;
			readonly string _type;

			public Holding(PlayerBackend backend, string type)
			{
				_backend = backend;
				_type = type;
			}

			public void OnMessage(Connection connection, Message message)
			{
				if (message.Type != _type)
					_backend.OnMessage(connection, message);
			}
		}
	}
}
