using System;

/// <summary>
/// A community robot the shop lists, or the rental robot the garage offers in its last bay; an
/// empty name means none is offered. The shop marks whether the player has it rented (with the
/// rental's end in tzf) and whether the player's level allows renting it.
/// </summary>
internal class RentalSlotData : RobotShopRobotData
{
	public DateTime tzf;
	uint tier;
	uint level;
	int robotClass;
	string description;
	string creator;
	bool rented;
	bool levelAllows;
	Mothership.RobotShopListItemView listItem;

	public RentalSlotData(uint itemId, string name, uint tier, uint level, uint price, uint rentalPrice, string description, int robotClass, string creator, string thumbnailKey)
	{
		this.itemId = itemId;
		this.name = name;
		this.tier = tier;
		this.level = level;
		this.price = price;
		this.rentalPrice = rentalPrice;
		this.description = description;
		this.robotClass = robotClass;
		this.creator = creator;
		this.thumbnailKey = thumbnailKey;
	}

	public uint GetRobotId()
	{
		return itemId;
	}

	/// <summary>
	/// The rental price, in cubes.
	/// </summary>
	public uint gwt()
	{
		return rentalPrice;
	}

	public uint GetTier()
	{
		return tier;
	}

	/// <summary>
	/// The player level renting needs.
	/// </summary>
	public uint gwx()
	{
		return level;
	}

	public int GetRobotClass()
	{
		return robotClass;
	}

	public string GetDescription()
	{
		return description;
	}

	public string GetCreator()
	{
		return creator;
	}

	public void uaf(bool rented)
	{
		this.rented = rented;
	}

	public bool uae()
	{
		return rented;
	}

	public void uad(bool levelAllows)
	{
		this.levelAllows = levelAllows;
	}

	public bool uac()
	{
		return levelAllows;
	}

	/// <summary>
	/// The list item showing this robot, while the shop's list shows it.
	/// </summary>
	public Mothership.RobotShopListItemView GetListItem()
	{
		return listItem;
	}

	public void SetListItem(Mothership.RobotShopListItemView item)
	{
		listItem = item;
	}
}
