/*
 * Builds simulation cubes, either at a position and rotation or from the id alone.
 */
using UnityEngine;

public interface ISimulationCubeFactory : ICubeFactory
{
    GameObject BuildCube(CubeTypeID cubeId, Vector3 position, Quaternion rotation, TargetType targetType);
    GameObject BuildCube(CubeTypeID cubeId);
}
