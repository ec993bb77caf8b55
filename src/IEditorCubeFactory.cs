/*
 * Editor cube factory that builds static cubes at a given pose, and dummy cubes that can be
 * ghosts.
 */
using UnityEngine;

public interface IEditorCubeFactory : ICubeFactory
{
    GameObject BuildStaticCube(CubeTypeID cubeId, Vector3 position, Quaternion rotation, TargetType targetType);
    GameObject BuildDummyCube(CubeTypeID cubeId, bool isGhost);
}
