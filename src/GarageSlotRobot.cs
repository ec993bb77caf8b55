/// <summary>
/// The robot in a bay.
/// </summary>
internal sealed class GarageSlotRobot
{
	readonly GarageSlotCubeList cubes;

	public GarageSlotRobot(GarageSlotCubeList cubes)
	{
		this.cubes = cubes;
	}

	public GarageSlotCubeList GetCubeList()
	{
		return cubes;
	}
}
