/// <summary>
/// Identifies a cube type by its number.
/// </summary>
public struct CubeTypeID
{
	public uint ID;

	public CubeTypeID(uint id)
	{
		ID = id;
	}

	public static implicit operator CubeTypeID(uint id)
	{
		return new CubeTypeID(id);
	}

	public override string ToString()
	{
		return ID.ToString();
	}
}
