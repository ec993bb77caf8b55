/// <summary>
/// The local player's shared state.
/// </summary>
internal static class GameStateHolder
{
	public static PlatoonData platoon = new PlatoonData();
}
