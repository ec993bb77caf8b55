using Mothership;

/// <summary>
/// The server's answer to a rent, renew or community purchase: its verdict and the transaction.
/// </summary>
internal sealed class RobotLevelInfo
{
	readonly DupeCheckResult status;
	readonly RobotShopTransactionType type;

	public RobotLevelInfo(DupeCheckResult status, RobotShopTransactionType type)
	{
		this.status = status;
		this.type = type;
	}

	public DupeCheckResult GetStatus()
	{
		return status;
	}

	public RobotShopTransactionType GetTransactionType()
	{
		return type;
	}
}
