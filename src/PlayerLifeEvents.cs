/*
 * Holds listeners for player deaths and spawns. PlayerDied and PlayerSpawned call them with the
 * player id, and do nothing when no listener was added. Tick does no work.
 */
using System;
using Svelto.ES;
using Svelto.Ticker;

/// <summary>
/// Tells its listeners when a player dies or spawns.
/// </summary>
internal sealed class PlayerLifeEvents : ITickable, IComponent
{
	Action<int> _onPlayerDied;
	Action<int> _onPlayerSpawned;

	public void Tick(float deltaSec)
	{
	}

	public void OnPlayerDied(Action<int> listener)
	{
		_onPlayerDied += listener;
	}

	public void OnPlayerSpawned(Action<int> listener)
	{
		_onPlayerSpawned += listener;
	}

	public void PlayerDied(int playerId)
	{
		if (_onPlayerDied != null)
			_onPlayerDied(playerId);
	}

	public void PlayerSpawned(int playerId)
	{
		if (_onPlayerSpawned != null)
			_onPlayerSpawned(playerId);
	}
}
