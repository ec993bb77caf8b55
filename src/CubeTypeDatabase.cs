using System.Collections.Generic;

/// <summary>
/// Every cube type's data by id, for code that has no catalogue injected.
/// </summary>
internal static class CubeTypeDatabase
{
	private static readonly Dictionary<CubeTypeID, CubeTypeData> cubeTypes = new Dictionary<CubeTypeID, CubeTypeData>();

	public static void AddCubeTypeData(CubeTypeID cubeType, CubeTypeData data)
	{
		cubeTypes[cubeType] = data;
	}

	public static CubeTypeData CubeTypeDataOf(CubeTypeID cubeType)
	{
		return cubeTypes[cubeType];
	}
}
