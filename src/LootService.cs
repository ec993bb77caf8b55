using System.Collections.Generic;

/// <summary>
/// The loot a dead player leaves in Pit: the team's score in loot cubes, handed out in rounds until
/// none is left.
/// </summary>
internal sealed class LootService
{
	Dictionary<int, int> _remaining = new Dictionary<int, int>();
	Cube _lootCube = new Cube();

	/// <summary>
	/// The first round of a death starts the loot at the score; each round takes what is left.
	/// </summary>
	public void CollectLoot(TargetType type, int playerId, int score, ref Dictionary<Cube, int> cubeCounts)
	{
		if (!_remaining.ContainsKey(playerId))
			_remaining[playerId] = score;
		if (_remaining[playerId] > 0)
			cubeCounts[_lootCube] = _remaining[playerId];
		_remaining[playerId] = 0;
	}

	/// <summary>
	/// An empty round ends the loot of this death.
	/// </summary>
	public DamageResult BuildLootResult(int playerId, Dictionary<Cube, int> cubeCounts)
	{
		DamageResult result = new DamageResult();
		foreach (KeyValuePair<Cube, int> count in cubeCounts)
			result.lootedCubes.Add(count);
		if (result.lootedCubes.Count == 0)
			_remaining.Remove(playerId);
		return result;
	}

	public void AddLootMessages(int playerId, DamageResult loot, List<DamageMessage> messages)
	{
		for (int i = 0; i < loot.lootedCubes.Count; i++)
			messages.Add(new DamageMessage());
	}
}
