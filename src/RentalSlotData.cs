/// <summary>
/// The rental robot the garage offers in its last bay; an empty name means none is offered.
/// </summary>
internal class RentalSlotData : RobotShopRobotData
{
	uint price;
	uint id;

	public uint gwt()
	{
		return price;
	}

	public uint gwd()
	{
		return id;
	}
}
