/// <summary>
/// A robot the shop offers, rents out or has rented to the player.
/// </summary>
internal class RobotShopRobotData
{
	protected string name;
	protected string thumbnailKey;
	protected uint itemId;
	protected uint price;
	protected uint rentalPrice;

	public string gwf()
	{
		return name;
	}

	public string gwj()
	{
		return thumbnailKey;
	}

	public uint GetItemId()
	{
		return itemId;
	}

	/// <summary>
	/// The price to buy it, in credits.
	/// </summary>
	public uint GetPrice()
	{
		return price;
	}

	/// <summary>
	/// The price to rent or renew it, in cubes.
	/// </summary>
	public uint GetRentalPrice()
	{
		return rentalPrice;
	}
}
