/// <summary>
/// Top-level mode: building, or playing in multiplayer or singleplayer.
/// </summary>
public enum GameMode
{
    Building = 0,
    Multiplayer = 1,
    Singleplayer = 2,
}
