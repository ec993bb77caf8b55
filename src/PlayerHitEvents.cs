/*
 * Keeps the listeners for hits on the local player. Each listener takes an int, a list of cubes
 * and a flag.
 */
using System;
using Svelto.DataStructures;

/// <summary>
/// Hits on the local player.
/// </summary>
internal sealed class PlayerHitEvents
{
	Action<int, FasterList<Cube>, bool> _onPlayerHit;

	public void OnPlayerHit(Action<int, FasterList<Cube>, bool> listener)
	{
		_onPlayerHit += listener;
	}

	public void RemovePlayerHitListener(Action<int, FasterList<Cube>, bool> listener)
	{
		_onPlayerHit -= listener;
	}
}
