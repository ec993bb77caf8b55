/*
 * Gives access to VoxelNode cube data, either all of it, by category or by id, and also creates a
 * service request for cubes.
 */
using System.Collections.Generic;

internal interface ICubeDataInventory
{
    Svelto.ServiceLayer.IServiceRequest CreateCubeRequest();
    List<VoxelNode> GetAllCubes();
    List<VoxelNode> GetCubesByCategory(CubeCategory category);
    VoxelNode GetCubeData(CubeTypeID cubeId);
    VoxelNode FindCubeData(CubeTypeID cubeId);
}
