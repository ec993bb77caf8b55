// Part of the web backend stand-in: the garage's messages, named after the client's service operation codes, applied to GarageState.
using System;
using System.Collections.Generic;
using PlayerIOClient;

namespace Backend
{
	public partial class PlayerBackend
	{
		public GarageState garage;

		void AddGarage()
		{
			garage = GarageState.Load();
			_messages.Add("LOAD_GARAGE_DATA", LoadGarageData);
			_messages.Add("LOAD_GARAGE_SLOT_COST", delegate(Message message) { return Message.Create(message.Type, garage.bayPrice); });
			_messages.Add("SET_CURRENT_ROBOT", SetCurrentRobot);
			_messages.Add("BUY_GARAGE_SLOT", BuyGarageSlot);
			_messages.Add("LOAD_MACHINE", LoadMachine);
			_messages.Add("SAVE_MACHINE", SaveThumbnail);
			_messages.Add("SAVE_INVENTORY", SaveSunkCubes);
			_messages.Add("LOAD_WALLET", delegate(Message message) { return Message.Create(message.Type, (uint)Held("SC"), (uint)Held("HC")); });
			_messages.Add("LOAD_PLAYER_RENTALS", LoadRentals);
			_messages.Add("LOAD_TIER_DATA", LoadTiers);
			_messages.Add("PURCHASE_RENTAL_BOT", RentalTransaction);
			_messages.Add("REMOVE_PLAYER_RENTAL", RemoveRental);
		}

		long Held(string currency)
		{
			long held;
			state.wallet.TryGetValue(currency, out held);
			return held;
		}

		Message LoadGarageData(Message message)
		{
			Message reply = Message.Create(message.Type, garage.selectedBay, garage.selectedRental, garage.rentalSelected, (uint)garage.bays.Count);
			foreach (GarageState.Bay bay in garage.bays)
			{
				uint cubes = 0;
				foreach (uint amount in bay.cubes.Values)
					cubes += amount;
				reply.Add(bay.name, bay.tier, cubes, bay.ranking, bay.rewardable, (uint)bay.cubes.Count);
				foreach (KeyValuePair<uint, uint> cube in bay.cubes)
					reply.Add(cube.Key, cube.Value);
			}
			return reply;
		}

		Message SetCurrentRobot(Message message)
		{
			uint bay = message.GetUInt(0);
			uint rental = message.GetUInt(1);
			bool rentalSelected = message.GetBoolean(2);
			if (bay >= garage.bays.Count || (rentalSelected && garage.rentals.Find(r => r.id == rental) == null))
				throw new ArgumentException("no such bay");
			garage.selectedBay = bay;
			garage.selectedRental = rental;
			garage.rentalSelected = rentalSelected;
			return Message.Create(message.Type, bay, rental, rentalSelected);
		}

		/// <summary>Credits must cover the price; the new bay starts empty at tier 1.</summary>
		Message BuyGarageSlot(Message message)
		{
			if (Held("HC") < garage.bayPrice)
				throw new InvalidOperationException("not enough credits");
			state.wallet["HC"] = Held("HC") - garage.bayPrice;
			GarageState.Bay bay = new GarageState.Bay();
			bay.name = garage.newBayName;
			bay.tier = 1;
			garage.bays.Add(bay);
			return Message.Create(message.Type, (uint)Held("SC"), (uint)Held("HC"), (uint)(garage.bays.Count - 1), bay.name);
		}

		Message LoadMachine(Message message)
		{
			uint bay = message.GetUInt(0);
			Message reply = Message.Create(message.Type, bay);
			foreach (KeyValuePair<uint, uint> cube in garage.bays[(int)bay].cubes)
			{
				for (uint i = 0; i < cube.Value; i++)
					reply.Add(cube.Key);
			}
			return reply;
		}

		Message SaveThumbnail(Message message)
		{
			garage.thumbnails.Add(new object[] { message.GetUInt(0), message.GetString(1), message.GetString(2), message.GetInt(3), message.GetInt(4) });
			return Message.Create(message.Type);
		}

		/// <summary>The cubes sunk into the robot of the selected bay.</summary>
		Message SaveSunkCubes(Message message)
		{
			Dictionary<uint, uint> cubes = new Dictionary<uint, uint>();
			for (uint i = 0; i + 1 < message.Count; i += 2)
				cubes[message.GetUInt(i)] = message.GetUInt(i + 1);
			garage.bays[(int)garage.selectedBay].cubes = cubes;
			return Message.Create(message.Type);
		}

		Message LoadRentals(Message message)
		{
			Message reply = Message.Create(message.Type);
			foreach (GarageState.Rental rental in garage.rentals)
				reply.Add(rental.id, rental.name, rental.tier, rental.thumbnail, rental.bay, rental.expiry, rental.expiry.AddHours(rental.offerHours), rental.renewable, rental.buyable, rental.price, rental.rentalPrice);
			return reply;
		}

		/// <summary>
		/// Renews a rental for cubes or buys it into a new bay for credits; the reply is the verdict
		/// (0 done, 3 not enough money) and the transaction type (1 renew, 2 community purchase). A rent (0)
		/// is the robot shop's.
		/// </summary>
		Message RentalTransaction(Message message)
		{
			int type = message.GetInt(0);
			if (type == 0)
				return RentShopRobot(message);
			GarageState.Rental rental = garage.rentals.Find(r => r.id == message.GetUInt(1));
			string currency = type == 1 ? "SC" : "HC";
			uint cost = type == 1 ? rental.rentalPrice : rental.price;
			if (Held(currency) < cost)
				return Message.Create(message.Type, 3, type);
			state.wallet[currency] = Held(currency) - cost;
			if (type == 1)
			{
				rental.expiry = (rental.expiry > DateTime.UtcNow ? rental.expiry : DateTime.UtcNow).AddHours(rental.rentalHours);
			}
			else
			{
				GarageState.Bay bay = new GarageState.Bay();
				bay.name = rental.name;
				bay.tier = rental.tier;
				garage.bays.Add(bay);
				garage.rentals.Remove(rental);
				if (garage.selectedRental == rental.id)
					garage.rentalSelected = false;
			}
			return Message.Create(message.Type, 0, type);
		}

		Message RemoveRental(Message message)
		{
			uint id = message.GetUInt(0);
			garage.rentals.RemoveAll(r => r.id == id);
			// A removed rental that was selected leaves the selection to the owned bay.
			if (garage.selectedRental == id)
				garage.rentalSelected = false;
			return Message.Create(message.Type, id);
		}

		Message LoadTiers(Message message)
		{
			Message reply = Message.Create(message.Type);
			foreach (GarageState.Tier tier in garage.tiers)
				reply.Add(tier.ranking, tier.minimum, tier.maximum, tier.name);
			return reply;
		}
	}
}
