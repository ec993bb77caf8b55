// Part of the web backend stand-in: the robot shop's community robots, seeded from the "robotShop" section of Backend/player.json: their pages by tier, their machine data, buying one into a new bay and renting one into the garage's rentals.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using PlayerIOClient;

namespace Backend
{
	public partial class PlayerBackend
	{
		public class ShopRobot
		{
			public uint id;
			public string name;
			public uint tier;
			/// <summary>The player level renting needs.</summary>
			public uint level;
			/// <summary>Buying costs credits ("HC"); renting costs cubes ("SC") for rentalHours.</summary>
			public uint price;
			public uint rentalPrice;
			public double rentalHours;
			public string description = "";
			public int robotClass;
			public string creator;
			public string thumbnail;
			/// <summary>Each cube: its type id, then its grid x, y and z.</summary>
			public List<int[]> cubes = new List<int[]>();
		}

		public List<ShopRobot> shopRobots;

		void AddRobotShop()
		{
			string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Backend", "player.json"));
			shopRobots = JsonDocument.Parse(json).RootElement.GetProperty("robotShop").Deserialize<List<ShopRobot>>(new JsonSerializerOptions { IncludeFields = true });
			_messages.Add("ROBOTSHOP_LOADITEMLIST", LoadShopPage);
			_messages.Add("ROBOTSHOP_LOADITEMDATA", LoadShopRobot);
			_messages.Add("ROBOTSHOP_PURCHASE", BuyShopRobot);
		}

		/// <summary>A page of the robots of one tier: the page (from 1), the page size and the tier.</summary>
		Message LoadShopPage(Message message)
		{
			int page = message.GetInt(0);
			int size = message.GetInt(1);
			Message reply = Message.Create(message.Type);
			foreach (ShopRobot robot in shopRobots.Where(r => r.tier == message.GetInt(2)).Skip((page - 1) * size).Take(size))
				reply.Add(robot.id, robot.name, robot.tier, robot.level, robot.price, robot.rentalPrice, robot.description, robot.robotClass, robot.creator, robot.thumbnail);
			return reply;
		}

		/// <summary>The robot's machine data: seven bytes a cube, its type id (little-endian) then x, y and z.</summary>
		Message LoadShopRobot(Message message)
		{
			ShopRobot robot = shopRobots.First(r => r.id == message.GetUInt(0));
			byte[] data = new byte[robot.cubes.Count * 7];
			for (int i = 0; i < robot.cubes.Count; i++)
			{
				BitConverter.GetBytes((uint)robot.cubes[i][0]).CopyTo(data, i * 7);
				for (int axis = 1; axis < 4; axis++)
					data[i * 7 + 3 + axis] = (byte)robot.cubes[i][axis];
			}
			return Message.Create(message.Type, data);
		}

		/// <summary>Buys a shop robot by its id into a new bay; credits must cover its price.</summary>
		Message BuyShopRobot(Message message)
		{
			ShopRobot robot = shopRobots.First(r => r.id == message.GetUInt(0));
			if (Held("HC") < robot.price)
				throw new InvalidOperationException("not enough credits");
			state.wallet["HC"] = Held("HC") - robot.price;
			GarageState.Bay bay = new GarageState.Bay();
			bay.name = robot.name;
			bay.tier = robot.tier;
			garage.bays.Add(bay);
			return Message.Create(message.Type);
		}

		/// <summary>
		/// Rents a shop robot for cubes into the garage's rentals; the reply is the verdict (0 done,
		/// 1 already rented, 3 not enough money) and the transaction type (0 rent).
		/// </summary>
		Message RentShopRobot(Message message)
		{
			ShopRobot robot = shopRobots.First(r => r.id == message.GetUInt(1));
			if (garage.rentals.Exists(r => r.id == robot.id))
				return Message.Create(message.Type, 1, 0);
			if (Held("SC") < robot.rentalPrice)
				return Message.Create(message.Type, 3, 0);
			state.wallet["SC"] = Held("SC") - robot.rentalPrice;
			GarageState.Rental rental = new GarageState.Rental();
			rental.id = robot.id;
			rental.name = robot.name;
			rental.tier = robot.tier;
			rental.thumbnail = robot.thumbnail;
			rental.bay = (uint)garage.rentals.Count + 1;
			rental.renewable = true;
			rental.buyable = true;
			rental.price = robot.price;
			rental.rentalPrice = robot.rentalPrice;
			rental.rentalHours = robot.rentalHours;
			rental.expiry = DateTime.UtcNow.AddHours(robot.rentalHours);
			garage.rentals.Add(rental);
			return Message.Create(message.Type, 0, 0);
		}
	}
}
