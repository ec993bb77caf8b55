/// <summary>
/// A loaded player entry, known by its id.
/// </summary>
internal class PlayerEntry
{
	readonly string _id;

	public PlayerEntry(string id)
	{
		_id = id;
	}

	public string wsk()
	{
		return _id;
	}
}
