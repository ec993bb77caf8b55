using System.Collections.Generic;

/// <summary>
/// The players whose machines are equipped in the match, by id and name.
/// </summary>
internal sealed class EquipmentRegistry
{
	private Dictionary<int, string> players = new Dictionary<int, string>();

	public void AddPlayer(int playerId, string playerName)
	{
		players[playerId] = playerName;
	}

	public void RemovePlayer(int playerId, string playerName)
	{
		players.Remove(playerId);
	}
}
