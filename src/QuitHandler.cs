/// <summary>
/// Shuts the game down: the first quit signal starts an orderly shutdown, the final one ends it.
/// </summary>
internal interface QuitHandler
{
	void OnApplicationQuitSignal();
	void OnFinalApplicationQuitSignal();
}
