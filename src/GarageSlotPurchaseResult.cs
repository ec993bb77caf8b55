/// <summary>
/// The server's answer to a bay purchase: the wallet after it, and the new bay.
/// </summary>
internal sealed class GarageSlotPurchaseResult
{
	public uint[] newBalance;
	public uint slotId;
	public string slotName;
}
