/// <summary>
/// A bay's robot as the server sent it.
/// </summary>
internal sealed class SlotRobotData
{
	public uint slot;
	public GarageSlotRobot robot;
}
