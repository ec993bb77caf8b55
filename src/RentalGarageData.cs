using System;

/// <summary>
/// A rented robot in a garage bay.
/// </summary>
internal class RentalGarageData : RobotShopRobotData
{
	readonly uint tier;
	readonly uint bayNumber;
	readonly DateTime expiry;
	readonly DateTime changeDeadline;
	readonly bool canRenew;
	readonly bool canBuy;

	public RentalGarageData(uint itemId, string name, uint tier, string thumbnailKey, uint bayNumber, DateTime expiry, DateTime changeDeadline, bool canRenew, bool canBuy, uint price, uint rentalPrice)
	{
		this.itemId = itemId;
		this.name = name;
		this.tier = tier;
		this.thumbnailKey = thumbnailKey;
		this.bayNumber = bayNumber;
		this.expiry = expiry;
		this.changeDeadline = changeDeadline;
		this.canRenew = canRenew;
		this.canBuy = canBuy;
		this.price = price;
		this.rentalPrice = rentalPrice;
	}

	public void SetName(string name)
	{
		this.name = name;
	}

	public uint GetTier()
	{
		return tier;
	}

	public string GetRobotName()
	{
		return name;
	}

	/// <summary>
	/// The bay's number among the rentals, from 1.
	/// </summary>
	public uint GetBayNumber()
	{
		return bayNumber;
	}

	/// <summary>
	/// When the rental ends, in UTC.
	/// </summary>
	public DateTime oal()
	{
		return expiry;
	}

	/// <summary>
	/// Renewing or buying is offered until this time, in UTC.
	/// </summary>
	public DateTime gxb()
	{
		return changeDeadline;
	}

	public override uint GetRentalDays()
	{
		return (uint)Math.Max(0, Math.Ceiling((changeDeadline - DateTime.UtcNow).TotalDays));
	}

	public bool gxd()
	{
		return canRenew;
	}

	public bool gxf()
	{
		return canBuy;
	}
}
