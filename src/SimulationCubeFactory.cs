/*
 * Instantiates a copy of the prefab that the injected cube catalog gives for a cube type, either
 * at a given position and rotation or with the prefab's own transform; CubeCatalog must be set
 * first.
 */
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Builds a match's cubes from their type's prefab.
/// </summary>
internal sealed class SimulationCubeFactory : ISimulationCubeFactory
{
	[Inject]
	public ICubeCatalog CubeCatalog { private get; set; }

	public GameObject BuildCube(CubeTypeID cubeId, Vector3 position, Quaternion rotation, TargetType targetType)
	{
		return (GameObject)Object.Instantiate(CubeCatalog.CubeTypeDataOf(cubeId).prefab, position, rotation);
	}

	public GameObject BuildCube(CubeTypeID cubeId)
	{
		return Object.Instantiate(CubeCatalog.CubeTypeDataOf(cubeId).prefab);
	}
}
