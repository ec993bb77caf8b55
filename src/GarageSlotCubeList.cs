using System.Collections.Generic;

/// <summary>
/// The cubes of a bay's robot, one entry a cube.
/// </summary>
internal sealed class GarageSlotCubeList
{
	readonly List<GarageSlotCube> cubes = new List<GarageSlotCube>();

	public void Add(GarageSlotCube cube)
	{
		cubes.Add(cube);
	}

	public IEnumerable<GarageSlotCube> GetCubes()
	{
		return cubes;
	}
}
