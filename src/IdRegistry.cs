using System.Collections.Generic;

/// <summary>
/// The id of each player name.
/// </summary>
internal sealed class IdRegistry
{
	private Dictionary<string, int> ids = new Dictionary<string, int>();

	public void Register(int playerId, string playerName)
	{
		ids[playerName] = playerId;
	}

	public void Unregister(int playerId, string playerName)
	{
		ids.Remove(playerName);
	}
}
