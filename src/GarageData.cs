using System.Collections.Generic;

/// <summary>
/// The garage as the server holds it: the owned bays, the selected owned bay and rental, and
/// whether the rental is the one in use.
/// </summary>
internal sealed class GarageData
{
	public List<GarageSlotDependency> slots = new List<GarageSlotDependency>();
	public uint purchasedSlot;
	public uint rentalSlot;
	public bool isRental;
}
