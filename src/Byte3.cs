/// <summary>
/// A grid position or direction in bytes.
/// </summary>
public struct Byte3
{
	public byte x;
	public byte y;
	public byte z;

	public Byte3(byte x, byte y, byte z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}
}
