using System.Collections.Generic;

/// <summary>
/// One page of the shop's community robots.
/// </summary>
internal sealed class RobotShopListResponse
{
	public List<RentalSlotData> robots = new List<RentalSlotData>();
}
