/// <summary>
/// Which bay's robot to load.
/// </summary>
internal sealed class apw
{
	public readonly uint slot;
	public readonly bool withCubes;

	public apw(uint slot, bool withCubes)
	{
		this.slot = slot;
		this.withCubes = withCubes;
	}
}
