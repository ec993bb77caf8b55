/*
 * Keeps a per-type count map and tells subscribers the new count on every set, add, remove, reset
 * or clear of one type; ClearAll empties the map without telling anyone. Limits, costs and
 * ownership are not tracked: the limit is uint.MaxValue, the cost 0, HasCube always true, and the
 * readiness callbacks run at once.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// How many cubes of each type the player holds. It has nothing to load: the garage rebuilds the
/// counts from its bays.
/// </summary>
internal sealed class CubeCountService : ICubeCountService
{
	readonly Dictionary<CubeTypeID, uint> counts = new Dictionary<CubeTypeID, uint>();
	Action<CubeTypeID, uint> countChanged = delegate { };

	public void SubscribeCubeCount(Action<CubeTypeID, uint> action)
	{
		countChanged += action;
	}

	public void UnsubscribeCubeCount(Action<CubeTypeID, uint> action)
	{
		countChanged -= action;
	}

	public uint GetCubeCount(CubeTypeID cubeId)
	{
		uint count;
		// An unknown type counts as 0.
		counts.TryGetValue(cubeId, out count);
		return count;
	}

	public uint GetCubeLimit(CubeTypeID cubeId)
	{
		return uint.MaxValue;
	}

	public uint GetCubeCost(CubeTypeID cubeId)
	{
		return 0;
	}

	public void ProcessItems(IEnumerable<Cube> set, Action closure)
	{
		closure();
	}

	public void WhenReady(Action action)
	{
		action();
	}

	public void AddCubes(CubeTypeID cubeId, uint amount)
	{
		SetCubeCount(cubeId, GetCubeCount(cubeId) + amount);
	}

	public void RemoveCubes(CubeTypeID cubeId, uint amount)
	{
		// Removal stops at zero instead of wrapping: removing 5 from 3 leaves 0.
		SetCubeCount(cubeId, GetCubeCount(cubeId) - Math.Min(amount, GetCubeCount(cubeId)));
	}

	public void ClearCubeType(CubeTypeID cubeID)
	{
		// Unlike ResetCubeCount, which stores 0, this drops the entry, though listeners hear 0
		// either way.
		counts.Remove(cubeID);
		countChanged(cubeID, 0);
	}

	public void SetCubeCount(CubeTypeID cubeId, uint amount)
	{
		counts[cubeId] = amount;
		countChanged(cubeId, amount);
	}

	public void ResetCubeCount(CubeTypeID cubeId)
	{
		SetCubeCount(cubeId, 0);
	}

	public void ClearAll()
	{
		counts.Clear();
	}

	public bool HasCube(CubeTypeID cubeId)
	{
		return true;
	}

	public void OnLoaded(Action closure)
	{
		closure();
	}
}
