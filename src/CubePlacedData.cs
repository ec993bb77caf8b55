/*
 * Pairs a placed cube's grid location with its rotation.
 */
using UnityEngine;

public struct CubePlacedData
{
    public Byte3 gridLocation;
    public Quaternion rotation;
}
