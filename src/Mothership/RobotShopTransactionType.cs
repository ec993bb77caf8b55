namespace Mothership
{
	/// <summary>
	/// What a robot shop transaction does.
	/// </summary>
	internal enum RobotShopTransactionType
	{
		Rent,
		Renew,
		PurchaseCommunity,
		PurchaseFastTrack,
		DeleteRental,
		RentalExpired,
		Locked
	}
}
