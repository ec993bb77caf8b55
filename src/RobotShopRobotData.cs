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

	public string GetDisplayName()
	{
		return name;
	}

	public string GetName()
	{
		return name;
	}

	public string GetThumbnailKey()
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

	public uint GetRenewalPrice()
	{
		return rentalPrice;
	}

	/// <summary>
	/// Whole days left to renew or buy a rental; a robot not rented has none.
	/// </summary>
	public virtual uint GetRentalDays()
	{
		return 0;
	}
}
