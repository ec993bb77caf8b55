using UnityEngine;

/// <summary>
/// A cube type's data: the prefab its cubes are built from.
/// </summary>
public class CubeTypeData
{
	public GameObject prefab;
	public CubeData cubeData = new CubeData();
}
