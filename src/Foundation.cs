using UnityEngine;

/// <summary>
/// The scene's root objects: the parent that built cubes are kept under.
/// </summary>
internal sealed class Foundation
{
	private static Foundation instance = new Foundation();

	private Transform cubeFactoryTransform;

	public static Foundation GetInstance()
	{
		return instance;
	}

	public Transform GetCubeFactoryTransform()
	{
		// The parent goes with the world, so a new one is made after it is destroyed.
		if (cubeFactoryTransform == null)
		{
			cubeFactoryTransform = new GameObject("CubeFactory").transform;
		}
		return cubeFactoryTransform;
	}
}
