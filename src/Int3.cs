/// <summary>
/// A grid position.
/// </summary>
public struct Int3
{
	public int x;
	public int y;
	public int z;

	public Int3(int x, int y, int z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}
}
