/*
 * Looks up cube type data by id or by game object, answers validity and unlock queries, lists
 * every cube key, and accepts work that is deferred until the catalog is ready.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public interface ICubeCatalog
{
    List<CubeTypeID> cubeKeys { get; }
    CubeTypeData CubeTypeDataOf(CubeTypeID cubeId);
    CubeTypeID GetCubeType(GameObject cubeObject);
    bool IsCubeValid(CubeTypeID cubeId);
    bool IsCubeAlwaysUnlocked(CubeTypeID cubeId);
    CubeTypeID GetUnlockingCube(CubeTypeID cubeId);
    void RunWhenCubeCatalogReady(Action onReady);
}
