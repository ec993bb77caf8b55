/// <summary>
/// Identifies each GUI screen or dialogue, with 29 values in all. None sits at 12, in the middle of
/// the list rather than at zero, so a default-initialised value is CubeSelector.
/// </summary>
public enum GuiScreens
{
    CubeSelector = 0,
    CubeDepot = 1,
    TechTree = 2,
    PauseMenu = 3,
    SettingsScreen = 4,
    Garage = 5,
    GalaxyCash = 6,
    ControlsScreen = 7,
    BuyPremium = 8,
    TopBar = 9,
    EnterPlanetDialogue = 10,
    BattleCountdown = 11,
    None = 12,
    AutoRepairDialogue = 13,
    DailyPlayBonus = 14,
    LevelRewards = 15,
    PracticeMode = 16,
    Social = 17,
    Chat = 18,
    Info = 19,
    RobotShop = 20,
    LastBattleScore = 21,
    EnterCodeScreen = 22,
    TutorialScreen = 23,
    BattleStatsScreen = 24,
    WelcomeScreen = 25,
    LevelUpScreen = 26,
    BuildMode = 27,
    TestMode = 28,
}
