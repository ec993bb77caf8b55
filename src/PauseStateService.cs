/*
 * Pauses by setting the engine's time scale to 0 and resumes with 1.
 */
using UnityEngine;

internal sealed class PauseStateService
{
	public void SetPaused(bool paused)
	{
		Time.timeScale = paused ? 0f : 1f;
	}
}
