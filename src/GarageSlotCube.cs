/// <summary>
/// One cube of a robot, by its cube type.
/// </summary>
internal sealed class GarageSlotCube
{
	public uint cubeId;

	public GarageSlotCube(uint cubeId)
	{
		this.cubeId = cubeId;
	}
}
