/// <summary>
/// A loaded player entry, known by its id.
/// </summary>
internal class PlayerEntry
{
	readonly string _id;
	public string wrq;
	public uint wrx;
	public uint wry;
	public uint wru;
	public string wrz;
	public CubeCategory wrw;

	public PlayerEntry(string id)
	{
		_id = id;
	}

	public string wsk()
	{
		return _id;
	}
}
