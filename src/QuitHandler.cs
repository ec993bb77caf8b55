/// <summary>
/// Shuts the game down: the first quit signal starts an orderly shutdown, which makes the next
/// quit the final one.
/// </summary>
internal class QuitHandler
{
	public void OnApplicationQuitSignal()
	{
		Utility.Console.Log("Shutting down");
		QuitListener.finalQuit = true;
	}

	public void OnFinalApplicationQuitSignal()
	{
		Utility.Console.Log("Shut down");
	}
}
