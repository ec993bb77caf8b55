using Mothership;

/// <summary>
/// What a robot shop transaction asks of the server: its type and the robot's item id.
/// </summary>
internal sealed class TransactionRequestData
{
	public RobotShopTransactionType type;
	public uint itemId;

	public void SetType(RobotShopTransactionType type)
	{
		this.type = type;
	}

	public void SetItemId(uint itemId)
	{
		this.itemId = itemId;
	}
}
