/// <summary>
/// Which bay's robot to load.
/// </summary>
internal sealed class LoadSlotRobotData
{
	public readonly uint slot;
	public readonly bool withCubes;

	public LoadSlotRobotData(uint slot, bool withCubes)
	{
		this.slot = slot;
		this.withCubes = withCubes;
	}
}
