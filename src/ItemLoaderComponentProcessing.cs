using System.Collections.Generic;

internal sealed partial class ItemLoaderComponent
{
	internal readonly Dictionary<string, PlayerEntry> entriesById = new Dictionary<string, PlayerEntry>();

	/// <summary>
	/// Indexes the entries the loaded list holds by their id.
	/// </summary>
	private void ProcessLoadedItems()
	{
		entriesById.Clear();
		foreach (PlayerEntry entry in loadedItems.entries)
			entriesById[entry.GetId()] = entry;
	}
}
