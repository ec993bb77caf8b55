using System.Collections.Generic;
using System.Collections.ObjectModel;

/// <summary>
/// The team of each target.
/// </summary>
internal sealed class CoreRegistry : TargetTable<int>
{
	bool _gameStarted;

	public void SetGameStarted()
	{
		_gameStarted = true;
	}

	public bool IsGameStarted()
	{
		return _gameStarted;
	}

	public bool HasLocalPlayerIDBeenAssigned()
	{
		return MovementIds.GetLocalPlayerId() != -1;
	}

	public int GetLocalPlayerID()
	{
		return MovementIds.GetLocalPlayerId();
	}

	public bool IsLocalPlayer(int playerId)
	{
		return playerId == MovementIds.GetLocalPlayerId();
	}

	public bool IsPlayerActive(int playerId)
	{
		return IsRegistered(TargetType.Player, playerId);
	}

	/// <summary>
	/// Whether the target is known to the registry.
	/// </summary>
	public bool IsPlayerRegistered(int playerId)
	{
		return IsRegistered(TargetType.Player, playerId);
	}

	/// <summary>
	/// The target's team.
	/// </summary>
	public int GetIndexFromID(TargetType type, int id)
	{
		return Get(type, id);
	}

	public bool IsOnLocalTeam(TargetType type, int id)
	{
		return Get(type, id) == Get(TargetType.Player, MovementIds.GetLocalPlayerId());
	}

	/// <summary>
	/// The local team's targets are highlighted.
	/// </summary>
	public bool IsHighlighted(TargetType type, int id)
	{
		return IsOnLocalTeam(type, id);
	}

	public List<int> GetPlayers(TargetType type)
	{
		List<int> players = new List<int>();
		foreach (KeyValuePair<TargetType, int> target in entries.Keys)
		{
			if (target.Key == type)
				players.Add(target.Value);
		}
		return players;
	}

	/// <summary>
	/// The targets of the kind on the other teams.
	/// </summary>
	public ReadOnlyCollection<int> GetOtherSidePlayer(TargetType type, int team)
	{
		List<int> players = new List<int>();
		foreach (KeyValuePair<KeyValuePair<TargetType, int>, int> target in entries)
		{
			if (target.Key.Key == type && target.Value != team)
				players.Add(target.Key.Value);
		}
		return players.AsReadOnly();
	}
}
