/// <summary>
/// The robot shop's rentals: the robot the shop is asked to show next.
/// </summary>
internal sealed class RobotRentService
{
	RentalSlotData robotToShow;

	public void xid(RentalSlotData robot)
	{
		robotToShow = robot;
	}
}
