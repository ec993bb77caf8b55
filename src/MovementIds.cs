/// <summary>
/// The game server's address, from the settings -serverIP and -serverPort (by default this machine
/// and the server's usual port), and the local player's ids.
/// </summary>
internal static class MovementIds
{
	public static string serverAddress = Config.GetValue("serverIP") ?? "127.0.0.1";

	public static int serverPort = int.Parse(Config.GetValue("serverPort") ?? "25000");

	internal static int localPlayerId = -1;

	public static int GetLocalPlayerId()
	{
		return localPlayerId;
	}

	/// <summary>
	/// The slot of entries that belong to no category.
	/// </summary>
	public static CubeCategory NoCategory()
	{
		return CubeCategory.None;
	}
}
