/*
 * Total RP earned: set it outright or change it by a signed delta, with callbacks for when it is
 * loaded and when it changes.
 */
using System;

public interface ITotalRPEarned
{
    void UpdateTotalRPEarned(uint total);
    void OnTotalRPEarnedLoaded(Action<uint> onLoaded);
    void OnTotalRPEarnedChanged(Action<uint> onChanged);
    void ChangeTotalRPEarned(int delta);
}
