/// <summary>
/// The selected owned bay and rental, and whether the rental is the one in use.
/// </summary>
internal sealed class SlotSelectionData
{
	public readonly uint purchasedSlot;
	public readonly uint rentalSlot;
	public readonly bool isRental;

	public SlotSelectionData(uint purchasedSlot, uint rentalSlot, bool isRental)
	{
		this.purchasedSlot = purchasedSlot;
		this.rentalSlot = rentalSlot;
		this.isRental = isRental;
	}
}
