using System;
using System.Collections.Generic;

/// <summary>
/// Registers a callback that receives the list of level-up data once it is loaded.
/// </summary>
public interface IPlayerLevelData
{
    void OnLevelDataLoaded(Action<List<LevelUpData>> onLoaded);
}
