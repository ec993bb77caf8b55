/*
 * Passes match damage events to listeners held in delegate fields that start null. CubesDamaged
 * raises both the per-target event and a general damage event, flagging whether the attacker is
 * the local player. CubesDestroyed and TargetKilled each raise only their own event.
 */
using System;
using Svelto.DataStructures;

/// <summary>
/// Damage events of the match: cubes damaged and destroyed on a target by an attacker, and a target
/// killed by a source.
/// </summary>
internal sealed class DamageEventSource
{
	/// <summary>
	/// These stay null until a listener is added and become null again when the last one is
	/// removed, hence the checks before each raise.
	/// </summary>
	Action<int, int, FasterList<Cube>> _onCubesDamaged;
	Action<int, int, FasterList<Cube>, bool> _onCubesDestroyed;
	Action<int, int> _onTargetKilled;
	Action<int, FasterList<Cube>, bool> _onDamage;

	public void OnCubesDamaged(Action<int, int, FasterList<Cube>> listener)
	{
		_onCubesDamaged += listener;
	}

	public void OnCubesDestroyed(Action<int, int, FasterList<Cube>, bool> listener)
	{
		_onCubesDestroyed += listener;
	}

	public void OnDamage(Action<int, FasterList<Cube>, bool> listener)
	{
		_onDamage += listener;
	}

	public void RemoveOnDamage(Action<int, FasterList<Cube>, bool> listener)
	{
		_onDamage -= listener;
	}

	public void OnTargetKilled(Action<int, int> listener)
	{
		_onTargetKilled += listener;
	}

	public void RemoveOnTargetKilled(Action<int, int> listener)
	{
		_onTargetKilled -= listener;
	}

	public void CubesDamaged(int attackerId, int targetId, FasterList<Cube> cubes)
	{
		if (_onCubesDamaged != null)
			_onCubesDamaged(attackerId, targetId, cubes);
		if (_onDamage != null)
			_onDamage(attackerId, cubes, attackerId == MovementIds.GetLocalPlayerId());
	}

	public void CubesDestroyed(int attackerId, int targetId, FasterList<Cube> cubes, bool isDestroyed)
	{
		if (_onCubesDestroyed != null)
			_onCubesDestroyed(attackerId, targetId, cubes, isDestroyed);
	}

	public void TargetKilled(int sourceId, int targetId)
	{
		if (_onTargetKilled != null)
			_onTargetKilled(sourceId, targetId);
	}
}
