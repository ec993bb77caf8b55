using System;
using System.Collections.Generic;

/// <summary>
/// Target state of the match: stacking reports, each target's health as it is set and changed,
/// and the team scores.
/// </summary>
internal sealed class TargetEvents
{
	Action<int, int, int, TargetType> _onStacking;
	Action<TargetLockData, int> _onTargetHealthSet;
	Action<TargetType, int, int, float> _onTargetHealthChanged;
	Dictionary<int, int> _health = new Dictionary<int, int>();
	Dictionary<int, int> _fullHealth = new Dictionary<int, int>();

	[Svelto.IoC.Inject]
	internal MatchState State { private get; set; }

	public void OnStacking(Action<int, int, int, TargetType> listener)
	{
		_onStacking += listener;
	}

	public void OnTargetHealthSet(Action<TargetLockData, int> listener)
	{
		_onTargetHealthSet += listener;
	}

	public void OnTargetHealthChanged(Action<TargetType, int, int, float> listener)
	{
		_onTargetHealthChanged += listener;
	}

	/// <summary>
	/// A player whose health was never set counts as whole.
	/// </summary>
	public float GetHealthRatio(int playerId)
	{
		if (!_fullHealth.ContainsKey(playerId))
			return 1f;
		return (float)_health[playerId] / _fullHealth[playerId];
	}

	/// <summary>
	/// Whether the target still has health left.
	/// </summary>
	public bool HasHealth(int targetId)
	{
		return _health.ContainsKey(targetId) && _health[targetId] > 0;
	}

	/// <summary>
	/// The team's score.
	/// </summary>
	public int GetTeamScore(int team)
	{
		int score;
		State.teamScores.TryGetValue(team, out score);
		return score;
	}

	public void Stacking(int playerId, int stackingPlayerId, int unitCount, TargetType type)
	{
		if (_onStacking != null)
			_onStacking(playerId, stackingPlayerId, unitCount, type);
	}

	public void SetTargetHealth(TargetLockData data, int health)
	{
		_health[data.TargetId] = health;
		_fullHealth[data.TargetId] = health;
		if (_onTargetHealthSet != null)
			_onTargetHealthSet(data, health);
	}

	public void ChangeTargetHealth(TargetType type, int targetId, int healthDelta)
	{
		int health;
		_health.TryGetValue(targetId, out health);
		_health[targetId] = health + healthDelta;
		if (_onTargetHealthChanged != null)
			_onTargetHealthChanged(type, targetId, healthDelta, GetHealthRatio(targetId));
	}
}
