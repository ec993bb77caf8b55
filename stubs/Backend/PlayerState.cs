// Part of the web backend stand-in: the one player's state, seeded from Backend/player.json next to the binaries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Backend
{
	public class PlayerState
	{
		/// <summary>Each known promo code and the message applying it answers.</summary>
		public Dictionary<string, string> promoCodes;
		public string unknownPromoCode;
		public List<string> redeemedPromoCodes = new List<string>();

		/// <summary>Each recorded game entry's parameters, in the order they were sent.</summary>
		public List<object[]> enteredGames = new List<object[]>();

		public int incomeFactor;
		public int premiumFactor;
		public int partyFactor;
		public int premiumFactorLoads;

		/// <summary>The platoon the player is in on the server; null when none.</summary>
		public string platoonId;

		/// <summary>The player's build entries: id, name, three values, movement part name, category number.</summary>
		public List<Entry> entries;

		public class Entry
		{
			public string id;
			public string name;
			public uint[] values;
			public string movement;
			public int category;
		}

		/// <summary>Amounts by currency: empty at start, never seeded from the data file; only FillWallet adds.</summary>
		[JsonIgnore]
		public readonly Dictionary<string, long> wallet = new Dictionary<string, long>();

		public static PlayerState Load()
		{
			string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Backend", "player.json"));
			return JsonSerializer.Deserialize<PlayerState>(json, new JsonSerializerOptions { IncludeFields = true });
		}
	}
}
