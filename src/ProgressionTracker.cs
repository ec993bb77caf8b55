using System.Collections.Generic;

/// <summary>
/// Each player's statistics in the match.
/// </summary>
internal sealed class ProgressionTracker
{
	private Dictionary<int, GameStatsData> stats = new Dictionary<int, GameStatsData>();

	public void SetStats(GameStatsData playerStats)
	{
		stats[playerStats.playerId] = playerStats;
	}

	public void RemovePlayer(int playerId)
	{
		stats.Remove(playerId);
	}
}
