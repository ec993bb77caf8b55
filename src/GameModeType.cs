/// <summary>
/// Five kinds of game mode, running from Normal through Pit.
/// </summary>
public enum GameModeType
{
    Normal = 0,
    Ranked = 1,
    Challenge = 2,
    ClassicMode = 3,
    Pit = 4,
}
