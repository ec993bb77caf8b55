using System.Collections.Generic;

/// <summary>
/// The cubes of a bay's robot, one entry a cube.
/// </summary>
internal sealed class GarageSlotCubeList
{
	readonly List<zw> cubes = new List<zw>();

	public void Add(zw cube)
	{
		cubes.Add(cube);
	}

	public IEnumerable<zw> GetCubes()
	{
		return cubes;
	}
}
