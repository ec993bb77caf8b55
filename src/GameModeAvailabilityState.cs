/// <summary>
/// Availability of a game mode: one of three locked reasons, or Enabled.
/// </summary>
public enum GameModeAvailabilityState
{
    MegabotLocked = 0,
    CpuLocked = 1,
    PlatoonLocked = 2,
    Enabled = 3,
}
