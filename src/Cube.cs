/// <summary>
/// A cube placed on a machine.
/// </summary>
internal class Cube
{
	VoxelNode _node = new VoxelNode();

	public VoxelNode GetNode()
	{
		return _node;
	}
}
