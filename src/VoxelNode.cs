/*
 * Plain data for one voxel node: cube type, ids, coordinates, weight, solidity, flags and a list
 * of child nodes that starts empty.
 */
using UnityEngine;

internal sealed class VoxelNode {
  public CubeTypeID cubeType;
  public uint nodeId;
  public uint parentId;
  public Int3 coordinates;
  public float weight;
  public bool isSolid;
  public uint flags;
  public System.Collections.Generic.List<VoxelNode> children = new System.Collections.Generic.List<VoxelNode>();
}
