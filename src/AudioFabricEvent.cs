/// <summary>
/// The audio library's event names for the game's audio events.
/// </summary>
internal static class AudioFabricEvent
{
	public static string Name(AudioFabricGameEvents gameEvent)
	{
		return gameEvent.ToString();
	}
}
