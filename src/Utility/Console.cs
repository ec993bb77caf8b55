/*
 * Static wrappers that pass each message unchanged to Unity's Debug log at info, warning or error
 * level.
 */
namespace Utility
{
	/// <summary>
	/// The game's log.
	/// </summary>
	internal static class Console
	{
		public static void Log(string message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void LogWarning(string message)
		{
			UnityEngine.Debug.LogWarning(message);
		}

		public static void LogError(string message)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}
