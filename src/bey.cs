/// <summary>
/// A bay's robot as the server sent it.
/// </summary>
internal sealed class bey
{
	public uint wxq;
	public GarageSlotRobot wxr;
}
