/// <summary>
/// Groups game modes: Normal and Ranked are team modes, Challenge and ClassicMode are PvE, and only
/// Challenge is singleplayer.
/// </summary>
internal static class GameModesUtilities
{
	public static bool IsTeamGameMode(GameModeType mode)
	{
		return mode == GameModeType.Normal || mode == GameModeType.Ranked;
	}

	public static bool IsPveGameMode(GameModeType mode)
	{
		return mode == GameModeType.Challenge || mode == GameModeType.ClassicMode;
	}

	public static bool IsSingleplayerChallengeMode(GameModeType mode)
	{
		return mode == GameModeType.Challenge;
	}
}
