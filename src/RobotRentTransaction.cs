using Mothership;

/// <summary>
/// A robot shop transaction: what it does and to which robot.
/// </summary>
internal sealed class RobotRentTransaction
{
	readonly RobotShopTransactionType type;
	readonly RobotShopRobotData robot;

	public RobotRentTransaction(RobotShopTransactionType type, RobotShopRobotData robot)
	{
		this.type = type;
		this.robot = robot;
	}

	public RobotShopTransactionType GetTransactionType()
	{
		return type;
	}

	public RobotShopRobotData GetRobot()
	{
		return robot;
	}
}
