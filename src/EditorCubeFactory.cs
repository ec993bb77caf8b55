using Svelto.Factories;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Builds the editor's cubes from the cube type's resource, named after the type's id.
/// </summary>
internal sealed class EditorCubeFactory : IEditorCubeFactory
{
	[Inject] internal IGameObjectFactory GameObjects { private get; set; }

	public GameObject BuildStaticCube(CubeTypeID cubeId, Vector3 position, Quaternion rotation, TargetType targetType)
	{
		GameObject cube = GameObjects.Build(cubeId.ToString());
		cube.transform.position = position;
		cube.transform.rotation = rotation;
		return cube;
	}

	public GameObject BuildDummyCube(CubeTypeID cubeId, bool isGhost)
	{
		return GameObjects.Build(cubeId.ToString());
	}
}
