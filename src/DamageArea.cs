/*
 * Contract for a cube grid addressed by cell: it covers lookup, placement, erasure, removal and
 * replacement of cubes, bounds checks, conversion of a raycast hit into a cell, selection and
 * highlight sets, and notifications when cubes are added or removed. Most lookups come in both
 * Int3 and Byte3 overloads, and IsInsideGrid also accepts an Int3.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal interface DamageArea
{
    void SubscribeCubeAdded(Action<Byte3, CubeInstance> onAdded);
    void UnsubscribeCubeAdded(Action<Byte3, CubeInstance> onAdded);
    void SubscribeCubeRemoved(Action<Byte3, CubeInstance> onRemoved);
    void UnsubscribeCubeRemoved(Action<Byte3, CubeInstance> onRemoved);
    GameObject GetCubeObject(Int3 gridLocation);
    GameObject GetCubeObject(Byte3 gridLocation);
    CubeInstance GetCube(Int3 gridLocation);
    CubeInstance GetCube(Byte3 gridLocation);
    void PlaceCube(Byte3 gridLocation, Cube cube, GameObject cubeObject);
    void EraseCube(Byte3 gridLocation, Cube cube, GameObject cubeObject);
    bool HasCube(Int3 gridLocation);
    bool HasCube(Byte3 gridLocation);
    bool IsInsideGrid(Int3 gridLocation);
    bool IsInsideGrid(Byte3 gridLocation);
    Int3 RaycastCubePosition(RaycastHit hit, int offset);
    /// <summary>
    /// The dimensions are bytes, so each axis is limited to the range 0 to 255.
    /// </summary>
    void SetGridSize(byte x, byte y, byte z);
    Byte3 GetGridSize();
    HashSet<Cube> GetSelectedCubes();
    HashSet<Cube> GetHighlightedCubes();
    void SelectCube(Cube cube);
    void DeselectCube(Cube cube);
    int GetCubeCount();
    /// <summary>
    /// The two flags choose whether the list holds the cell's own object, its neighbours' objects,
    /// or both.
    /// </summary>
    List<GameObject> GetCubeObjects(Byte3 gridLocation, bool includeSelf, bool includeNeighbours);
    MachineModel GetMachineModel();
    void RemoveCubeAt(Byte3 gridLocation);
    void ReplaceCube(Byte3 gridLocation, Cube cube, GameObject cubeObject);
}
