/*
 * Takes XP updates and manages float callbacks for when progress is loaded and when it changes,
 * each of which can be removed.
 */
using System;

public interface IPlayerLevelAdvancementController
{
    void UpdatePlayerXP(uint xp);
    void OnPlayerLevelProgressLoaded(Action<float> onLoaded);
    void OnPlayerLevelProgressChanged(Action<float> onChanged);
    void RemovePlayerLevelProgressLoaded(Action<float> onLoaded);
    void RemovePlayerLevelProgressChanged(Action<float> onChanged);
}
