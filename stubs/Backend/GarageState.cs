// Part of the web backend stand-in: the player's garage (bays, rentals, the bay price and the tier tables), seeded from the "garage" section of Backend/player.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Backend
{
	public class GarageState
	{
		public class Bay
		{
			public string name;
			public uint tier;
			public float ranking;
			public bool rewardable;
			/// <summary>The robot's cubes: amount by cube id.</summary>
			public Dictionary<uint, uint> cubes = new Dictionary<uint, uint>();
		}

		public class Rental
		{
			public uint id;
			public string name;
			public uint tier;
			public string thumbnail;
			public uint bay;
			public bool renewable;
			public bool buyable;
			/// <summary>Hours from the backend's start until the rental ends, and for how long after that renewing or buying is still offered.</summary>
			public double expiresInHours;
			public double offerHours;
			public DateTime expiry;
			/// <summary>Buying costs credits ("HC"); renewing costs cubes ("SC") and adds rentalHours.</summary>
			public uint price;
			public uint rentalPrice;
			public double rentalHours;
		}

		public class Tier
		{
			public float ranking;
			public uint minimum;
			public uint maximum;
			public string name;
		}

		public List<Bay> bays;
		public uint selectedBay;
		public uint selectedRental;
		public bool rentalSelected;
		public List<Rental> rentals;
		/// <summary>The price of a new bay, in credits (the wallet's "HC").</summary>
		public uint bayPrice;
		public string newBayName;
		public List<Tier> tiers;
		/// <summary>Each thumbnail uploaded: bay, file name, content type, width and height.</summary>
		public List<object[]> thumbnails = new List<object[]>();

		public static GarageState Load()
		{
			string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Backend", "player.json"));
			JsonElement section = JsonDocument.Parse(json).RootElement.GetProperty("garage");
			GarageState garage = section.Deserialize<GarageState>(new JsonSerializerOptions { IncludeFields = true });
			foreach (Rental rental in garage.rentals)
				rental.expiry = DateTime.UtcNow.AddHours(rental.expiresInHours);
			return garage;
		}
	}
}
