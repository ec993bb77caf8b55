/// <summary>
/// A loaded player entry, known by its id.
/// </summary>
internal class PlayerEntry
{
	readonly string _id;
	public string name;
	public uint wrx;
	public uint wry;
	public uint wru;
	public string movementName;
	public CubeCategory category;

	public PlayerEntry(string id)
	{
		_id = id;
	}

	public string GetId()
	{
		return _id;
	}
}
