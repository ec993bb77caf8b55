/*
 * Takes player level updates, sets the level after a load with a bool result, and keeps two
 * callback lists, one for level changes and one for changes after loading, each with register and
 * unregister.
 */
using System;

public interface IPlayerLevel
{
    void UpdatePlayerLevel(uint level);
    bool SetPlayerLevelAfterLoad(uint level);
    void OnPlayerLevelChanged(Action<uint> onChanged);
    void UnregisterOnPlayerLevelChanged(Action<uint> onChanged);
    void OnPlayerLevelChangedAfterLoading(Action<uint> onChanged);
    void UnregisterOnPlayerLevelChangedAfterLoading(Action<uint> onChanged);
}
