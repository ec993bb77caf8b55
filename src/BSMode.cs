/// <summary>
/// Three values: show or hide battle stats, plus undefined as a third state.
/// </summary>
public enum BSMode
{
    ShowBattleStats = 0,
    HideBattleStats = 1,
    undefined = 2,
}
