using System.Collections.Generic;

/// <summary>
/// The name of each player in the match.
/// </summary>
internal sealed class PlayerIdentity
{
	private Dictionary<int, string> names = new Dictionary<int, string>();

	public void AddPlayer(int playerId, string playerName)
	{
		names[playerId] = playerName;
	}

	public string GetPlayerName(int playerId)
	{
		return names[playerId];
	}

	public void RemovePlayer(int playerId)
	{
		names.Remove(playerId);
	}
}
