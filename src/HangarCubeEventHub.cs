/*
 * Keeps three listener lists and raises only the refresh one, from ResetBuildState and
 * LoadMachine. Hit tests and placements answer false or null, and detach, deselect, save and
 * validate do nothing, so a caller can use this hub like an editing one.
 */
using System;
using UnityEngine;

/// <summary>
/// The hangar's cube events. The hangar shows robots without editing them, so no cube is placed
/// or detached here and the machine on show is never changed.
/// </summary>
internal sealed class HangarCubeEventHub : CubeEventHub
{
	/// <summary>
	/// Each list starts with an empty delegate, so it can be raised before anyone subscribes
	/// without a null check.
	/// </summary>
	Action<Cube> cubeChanged = delegate { };
	Action<Cube> cubeSelected = delegate { };
	Action refresh = delegate { };

	public void SubscribeCubeChanged(Action<Cube> onChanged)
	{
		cubeChanged += onChanged;
	}

	public void UnsubscribeCubeChanged(Action<Cube> onChanged)
	{
		cubeChanged -= onChanged;
	}

	public void SubscribeCubeSelected(Action<Cube> onSelected)
	{
		cubeSelected += onSelected;
	}

	public void UnsubscribeCubeSelected(Action<Cube> onSelected)
	{
		cubeSelected -= onSelected;
	}

	public void SubscribeRefresh(Action onRefresh)
	{
		refresh += onRefresh;
	}

	public void UnsubscribeRefresh(Action onRefresh)
	{
		refresh -= onRefresh;
	}

	/// <summary>
	/// Every hit test reports no cube, so callers never treat a ray as touching a cube.
	/// </summary>
	public bool IsCubeHit(RaycastHit hit, CubeTypeID cubeId)
	{
		return false;
	}

	public bool TryPlaceCube(Int3 gridLocation, Int3 neighbourLocation, Vector3 direction, CubeTypeID cubeId, PlacementFlags flags)
	{
		return false;
	}

	public bool TryPlaceCube(Int3 gridLocation, Vector3 direction, CubeTypeID cubeId, PlacementFlags flags)
	{
		return false;
	}

	/// <summary>
	/// Null stands for no object built.
	/// </summary>
	public GameObject PlaceCube(Int3 gridLocation, Int3 neighbourLocation, Vector3 direction, CubeTypeID cubeId, int rotation, PlacementFlags flags)
	{
		return null;
	}

	public GameObject PlaceCube(Int3 gridLocation, Int3 neighbourLocation, Vector3 direction, ICubeHolder cubeHolder, PlacementFlags flags)
	{
		return null;
	}

	public void DetachCube(Cube cube)
	{
	}

	public void DeselectCube(Cube cube)
	{
	}

	public void ResetBuildState()
	{
		refresh();
	}

	public void SaveMachine()
	{
	}

	public void ValidateMachine()
	{
	}

	/// <summary>
	/// The model is not kept: loading only raises refresh.
	/// </summary>
	public void LoadMachine(MachineModel model)
	{
		refresh();
	}
}
