using System;

/// <summary>
/// The robot shop's hub: a request for the shop's data, a robot the shop is asked to show next
/// and a robot's preview data each reach the listeners registered for them.
/// </summary>
internal sealed class RobotRentService
{
	Action onShopDataRequested = delegate { };
	Action<RentalSlotData> onRobotToShow = delegate { };
	Action<byte[], string, string> onRobotInfo = delegate { };

	public void OnDataRequestedForRobotInfo(Action<byte[], string, string> listener)
	{
		onRobotInfo += listener;
	}

	public void RequestRobotShopData()
	{
		onShopDataRequested();
	}

	public void xhx(Action listener)
	{
		onShopDataRequested += listener;
	}

	public void xhz(Action<RentalSlotData> listener)
	{
		onRobotToShow += listener;
	}

	public void xib(byte[] machineData, string robotName, string gameUserName)
	{
		onRobotInfo(machineData, robotName, gameUserName);
	}

	public void xid(RentalSlotData robot)
	{
		onRobotToShow(robot);
	}
}
