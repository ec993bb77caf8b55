internal static class GameModeRules
{
	/// <summary>
	/// Building has no match, so it shows no match timer.
	/// </summary>
	public static bool HidesTimer(GameMode mode)
	{
		return mode == GameMode.Building;
	}
}
