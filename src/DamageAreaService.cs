/*
 * Keeps a machine's cubes on a bounded 3D grid. Two dictionaries keyed by grid location hold each
 * cube's CubeInstance and its GameObject; PlaceCube and EraseCube keep them in step and tell the
 * added and removed listeners. Int3 lookups are checked against the grid size before they become
 * Byte3 keys, while Byte3 lookups go straight to the dictionaries. Separate sets hold the selected
 * and highlighted cubes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The grid of a machine's cubes: each grid location holds at most one cube and its object.
/// </summary>
internal sealed class DamageAreaService : DamageArea
{
	readonly Dictionary<Byte3, CubeInstance> _cubes = new Dictionary<Byte3, CubeInstance>();
	readonly Dictionary<Byte3, GameObject> _cubeObjects = new Dictionary<Byte3, GameObject>();
	readonly HashSet<Cube> _selectedCubes = new HashSet<Cube>();
	readonly HashSet<Cube> _highlightedCubes = new HashSet<Cube>();
	/// <summary>
	/// Built once and handed out by GetMachineModel, so every caller shares this one model.
	/// </summary>
	readonly MachineModel _machineModel = new MachineModel();
	/// <summary>
	/// Stays (0,0,0) until SetGridSize is called, so until then every Int3 lookup counts as outside
	/// the grid.
	/// </summary>
	Byte3 _gridSize;
	/// <summary>
	/// Both start with an empty delegate, so they can be invoked without a null check.
	/// </summary>
	Action<Byte3, CubeInstance> _onCubeAdded = delegate { };
	Action<Byte3, CubeInstance> _onCubeRemoved = delegate { };

	public void SubscribeCubeAdded(Action<Byte3, CubeInstance> onAdded)
	{
		_onCubeAdded += onAdded;
	}

	public void UnsubscribeCubeAdded(Action<Byte3, CubeInstance> onAdded)
	{
		_onCubeAdded -= onAdded;
	}

	public void SubscribeCubeRemoved(Action<Byte3, CubeInstance> onRemoved)
	{
		_onCubeRemoved += onRemoved;
	}

	public void UnsubscribeCubeRemoved(Action<Byte3, CubeInstance> onRemoved)
	{
		_onCubeRemoved -= onRemoved;
	}

	public GameObject GetCubeObject(Int3 gridLocation)
	{
		// The bounds check must come first. Casting to byte wraps, so an x of -1 would become 255
		// and an x of 256 would become 0, reading the wrong location.
		return IsInsideGrid(gridLocation) ? GetCubeObject(ToByte3(gridLocation)) : null;
	}

	public GameObject GetCubeObject(Byte3 gridLocation)
	{
		GameObject cubeObject;
		_cubeObjects.TryGetValue(gridLocation, out cubeObject);
		return cubeObject;
	}

	public CubeInstance GetCube(Int3 gridLocation)
	{
		return IsInsideGrid(gridLocation) ? GetCube(ToByte3(gridLocation)) : null;
	}

	public CubeInstance GetCube(Byte3 gridLocation)
	{
		CubeInstance cube;
		_cubes.TryGetValue(gridLocation, out cube);
		return cube;
	}

	public void PlaceCube(Byte3 gridLocation, Cube cube, GameObject cubeObject)
	{
		// The object must carry a CubeInstance. Otherwise GetComponent returns null and the next
		// line throws.
		CubeInstance instance = cubeObject.GetComponent<CubeInstance>();
		instance.cube = cube;
		// An existing entry at the location is overwritten with no removed event. ReplaceCube
		// removes first, so listeners hear both.
		_cubes[gridLocation] = instance;
		_cubeObjects[gridLocation] = cubeObject;
		_onCubeAdded(gridLocation, instance);
	}

	public void EraseCube(Byte3 gridLocation, Cube cube, GameObject cubeObject)
	{
		// Fetched before the removal so listeners get the instance that was there. On an empty
		// location they are still called, with null.
		CubeInstance instance = GetCube(gridLocation);
		_cubes.Remove(gridLocation);
		_cubeObjects.Remove(gridLocation);
		// The cube argument is used only to clear it from the selected and highlighted sets.
		_selectedCubes.Remove(cube);
		_highlightedCubes.Remove(cube);
		_onCubeRemoved(gridLocation, instance);
	}

	public bool HasCube(Int3 gridLocation)
	{
		return IsInsideGrid(gridLocation) && HasCube(ToByte3(gridLocation));
	}

	public bool HasCube(Byte3 gridLocation)
	{
		return _cubes.ContainsKey(gridLocation);
	}

	public bool IsInsideGrid(Int3 gridLocation)
	{
		return gridLocation.x >= 0 && gridLocation.y >= 0 && gridLocation.z >= 0
			&& gridLocation.x < _gridSize.x && gridLocation.y < _gridSize.y && gridLocation.z < _gridSize.z;
	}

	public bool IsInsideGrid(Byte3 gridLocation)
	{
		// Bytes are never negative, so only the upper bounds need checking.
		return gridLocation.x < _gridSize.x && gridLocation.y < _gridSize.y && gridLocation.z < _gridSize.z;
	}

	/// <summary>
	/// The grid location hit, moved by offset half-cubes along the hit's normal: 1 gives the free
	/// location next to the face hit, -1 the cube hit.
	/// </summary>
	public Int3 RaycastCubePosition(RaycastHit hit, int offset)
	{
		// With one world unit per cell, take a hit at (2.0, 1.3, 0.7) on a face with normal
		// (1,0,0). Offset 1 gives (2.5, 1.3, 0.7), which floors to (2,1,0). Offset -1 gives (1.5,
		// 1.3, 0.7), which floors to (1,1,0).
		Vector3 position = hit.point + hit.normal * (offset * 0.5f);
		return new Int3(Mathf.FloorToInt(position.x), Mathf.FloorToInt(position.y), Mathf.FloorToInt(position.z));
	}

	public void SetGridSize(byte x, byte y, byte z)
	{
		_gridSize = new Byte3(x, y, z);
	}

	public Byte3 GetGridSize()
	{
		return _gridSize;
	}

	public HashSet<Cube> GetSelectedCubes()
	{
		// The live set is returned, so a caller's changes alter the selection here.
		return _selectedCubes;
	}

	public HashSet<Cube> GetHighlightedCubes()
	{
		return _highlightedCubes;
	}

	public void SelectCube(Cube cube)
	{
		_selectedCubes.Add(cube);
	}

	public void DeselectCube(Cube cube)
	{
		_selectedCubes.Remove(cube);
	}

	public int GetCubeCount()
	{
		return _cubes.Count;
	}

	public List<GameObject> GetCubeObjects(Byte3 gridLocation, bool includeSelf, bool includeNeighbours)
	{
		List<GameObject> cubeObjects = new List<GameObject>();
		if (includeSelf)
			AddCubeObject(cubeObjects, new Int3(gridLocation.x, gridLocation.y, gridLocation.z));
		// The six face neighbours go through the Int3 overload, so a neighbour off the grid, such
		// as x - 1 at x = 0, is skipped instead of wrapping to 255.
		if (includeNeighbours)
		{
			AddCubeObject(cubeObjects, new Int3(gridLocation.x - 1, gridLocation.y, gridLocation.z));
			AddCubeObject(cubeObjects, new Int3(gridLocation.x + 1, gridLocation.y, gridLocation.z));
			AddCubeObject(cubeObjects, new Int3(gridLocation.x, gridLocation.y - 1, gridLocation.z));
			AddCubeObject(cubeObjects, new Int3(gridLocation.x, gridLocation.y + 1, gridLocation.z));
			AddCubeObject(cubeObjects, new Int3(gridLocation.x, gridLocation.y, gridLocation.z - 1));
			AddCubeObject(cubeObjects, new Int3(gridLocation.x, gridLocation.y, gridLocation.z + 1));
		}
		return cubeObjects;
	}

	public MachineModel GetMachineModel()
	{
		return _machineModel;
	}

	public void RemoveCubeAt(Byte3 gridLocation)
	{
		// Empty locations are skipped, so unlike a direct EraseCube call, no removed event fires
		// for them.
		if (HasCube(gridLocation))
			EraseCube(gridLocation, null, GetCubeObject(gridLocation));
	}

	public void ReplaceCube(Byte3 gridLocation, Cube cube, GameObject cubeObject)
	{
		// When the location is taken, removing first makes listeners hear the removal before the
		// addition.
		RemoveCubeAt(gridLocation);
		PlaceCube(gridLocation, cube, cubeObject);
	}

	void AddCubeObject(List<GameObject> cubeObjects, Int3 gridLocation)
	{
		GameObject cubeObject = GetCubeObject(gridLocation);
		if (cubeObject != null)
			cubeObjects.Add(cubeObject);
	}

	static Byte3 ToByte3(Int3 gridLocation)
	{
		return new Byte3((byte)gridLocation.x, (byte)gridLocation.y, (byte)gridLocation.z);
	}
}
