/// <summary>
/// The server's verdict on a robot shop transaction; None means it went through.
/// </summary>
internal enum DupeCheckResult
{
	None,
	OwnedDupe,
	RentalDupe,
	NotEnoughMoney,
	UserLevelTooLow
}
