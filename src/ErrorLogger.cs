using UnityEngine;

/// <summary>
/// Logs the game's errors and warnings with their context.
/// </summary>
internal static class ErrorLogger
{
	public static void LogWarning(string title, string message, object context, object details)
	{
		Debug.LogWarning(title + ": " + message);
	}
}
