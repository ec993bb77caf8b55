/// <summary>
/// One cube of a robot, by its cube type.
/// </summary>
internal sealed class zw
{
	public uint lmm;

	public zw(uint cubeId)
	{
		lmm = cubeId;
	}
}
