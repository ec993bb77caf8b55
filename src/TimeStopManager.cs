using UnityEngine;

internal static class TimeStopManager
{
	/// <summary>
	/// A match starts with time running.
	/// </summary>
	public static void Init()
	{
		Time.timeScale = 1f;
	}
}
