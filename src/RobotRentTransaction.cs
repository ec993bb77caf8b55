using Mothership;

/// <summary>
/// A robot shop transaction: what it does and to which robot.
/// </summary>
internal sealed class RobotRentTransaction
{
	readonly RobotShopTransactionType type;
	readonly RobotShopRobotData robot;
	MachineSummary machine;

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

	/// <summary>
	/// The featured machine a fast-track purchase buys.
	/// </summary>
	public MachineSummary GetMachine()
	{
		return machine;
	}
}
