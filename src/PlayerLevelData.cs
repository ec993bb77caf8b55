using System;
using System.Collections.Generic;

/// <summary>
/// The level-up table; a match has it from the start.
/// </summary>
internal sealed class PlayerLevelData : IPlayerLevelData
{
	readonly List<LevelUpData> _levels = new List<LevelUpData>();

	public void OnLevelDataLoaded(Action<List<LevelUpData>> onLoaded)
	{
		onLoaded(_levels);
	}
}
