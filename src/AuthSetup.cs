/// <summary>
/// What the player signed in to: the game mode and the section started, read from the settings
/// (-gamemode, -section); a plain start is the game's hangar.
/// </summary>
internal static class AuthSetup
{
	public static string GetGameMode()
	{
		return Config.GetValue("gamemode") ?? "game";
	}

	public static string GetSectionName()
	{
		return Config.GetValue("section") ?? "hangar";
	}
}
