/*
 * Answers cube-type queries from an id-to-data map: unknown ids give null data, the ready callback
 * runs at once, and no cube counts as always unlocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cube types of the match by id; a cube object is recognised by its prefab's name.
/// </summary>
internal sealed class CubeCatalog : ICubeCatalog
{
	readonly Dictionary<CubeTypeID, CubeTypeData> _cubeTypes = new Dictionary<CubeTypeID, CubeTypeData>();
	readonly List<CubeTypeID> _cubeKeys = new List<CubeTypeID>();

	public List<CubeTypeID> cubeKeys
	{
		get { return _cubeKeys; }
	}

	public CubeTypeData CubeTypeDataOf(CubeTypeID cubeId)
	{
		CubeTypeData data;
		_cubeTypes.TryGetValue(cubeId, out data);
		return data;
	}

	public CubeTypeID GetCubeType(GameObject cubeObject)
	{
		foreach (KeyValuePair<CubeTypeID, CubeTypeData> cubeType in _cubeTypes)
		{
			// An object named "Cube(Clone)" matches a prefab named "Cube"; if none matches, the
			// default id is returned.
			if (cubeType.Value.prefab != null && cubeObject.name.StartsWith(cubeType.Value.prefab.name))
				return cubeType.Key;
		}
		return default(CubeTypeID);
	}

	public bool IsCubeValid(CubeTypeID cubeId)
	{
		return _cubeTypes.ContainsKey(cubeId);
	}

	public bool IsCubeAlwaysUnlocked(CubeTypeID cubeId)
	{
		return false;
	}

	public CubeTypeID GetUnlockingCube(CubeTypeID cubeId)
	{
		// Each cube is its own unlocking cube.
		return cubeId;
	}

	public void RunWhenCubeCatalogReady(Action onReady)
	{
		onReady();
	}
}
