/*
 * Contract for the cube-building surface: subscribe to and unsubscribe from cube change, selection
 * and refresh notifications, test raycast hits against a cube type, place cubes, detach and
 * deselect them, and save, validate, load or reset the whole machine.
 */
using System;
using UnityEngine;

internal interface CubeEventHub
{
    void SubscribeCubeChanged(Action<Cube> onChanged);
    void UnsubscribeCubeChanged(Action<Cube> onChanged);
    void SubscribeCubeSelected(Action<Cube> onSelected);
    void UnsubscribeCubeSelected(Action<Cube> onSelected);
    void SubscribeRefresh(Action onRefresh);
    void UnsubscribeRefresh(Action onRefresh);
    bool IsCubeHit(RaycastHit hit, CubeTypeID cubeId);
    /// <summary>
    /// The TryPlaceCube overloads only report success as a bool, while the PlaceCube overloads
    /// return the created GameObject.
    /// </summary>
    bool TryPlaceCube(Int3 gridLocation, Int3 neighbourLocation, Vector3 direction, CubeTypeID cubeId, PlacementFlags flags);
    bool TryPlaceCube(Int3 gridLocation, Vector3 direction, CubeTypeID cubeId, PlacementFlags flags);
    GameObject PlaceCube(Int3 gridLocation, Int3 neighbourLocation, Vector3 direction, CubeTypeID cubeId, int rotation, PlacementFlags flags);
    /// <summary>
    /// This overload takes an ICubeHolder in place of an explicit cube id and rotation; the holder
    /// exposes those values as selectedCubeID and currentRotation.
    /// </summary>
    GameObject PlaceCube(Int3 gridLocation, Int3 neighbourLocation, Vector3 direction, ICubeHolder cubeHolder, PlacementFlags flags);
    void DetachCube(Cube cube);
    void DeselectCube(Cube cube);
    void ResetBuildState();
    void SaveMachine();
    void ValidateMachine();
    void LoadMachine(MachineModel model);
}
