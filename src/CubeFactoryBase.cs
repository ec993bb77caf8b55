using UnityEngine;

/// <summary>
/// Builds a cube's object through the factory's CreateCubeObject and, when given one, sets its
/// pose.
/// </summary>
internal abstract class CubeFactoryBase
{
	public GameObject CreateCube(CubeTypeID cubeType, bool isSnapped, Vector3 position, Quaternion rotation, TargetType targetType)
	{
		GameObject cube = CreateCubeObject(cubeType, isSnapped, false, new Byte3());
		cube.transform.position = position;
		cube.transform.rotation = rotation;
		return cube;
	}

	public GameObject CreateCube(CubeTypeID cubeType, bool isSnapped, bool usesParentRules, Byte3 faceDirection)
	{
		return CreateCubeObject(cubeType, isSnapped, usesParentRules, faceDirection);
	}

	protected abstract GameObject CreateCubeObject(CubeTypeID cubeType, bool isSnapped, bool usesParentRules, Byte3 faceDirection);
}
