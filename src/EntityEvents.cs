using System;
using System.Collections.Generic;

/// <summary>
/// Announces each objective of the match as it becomes active: a team base's capture is one, from
/// its start until the base is captured or the capture is undone.
/// </summary>
internal sealed class EntityEvents
{
	Action<object> _onObjectiveStateChanged;
	Dictionary<int, PlayerEntity> _captures = new Dictionary<int, PlayerEntity>();

	public void OnObjectiveStateChanged(Action<object> listener)
	{
		_onObjectiveStateChanged += listener;
	}

	public void CaptureStarted(int team)
	{
		if (_captures.ContainsKey(team))
			return;
		PlayerEntity capture = new PlayerEntity();
		_captures[team] = capture;
		if (_onObjectiveStateChanged != null)
			_onObjectiveStateChanged(capture);
	}

	public void CaptureEnded(int team, bool captured)
	{
		PlayerEntity capture;
		if (!_captures.TryGetValue(team, out capture))
			return;
		_captures.Remove(team);
		if (captured)
			capture.Succeed();
		else
			capture.Fail();
	}
}
