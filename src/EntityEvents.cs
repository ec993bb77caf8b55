using System;

/// <summary>
/// Announces each objective of the match as it becomes active.
/// </summary>
internal sealed class EntityEvents
{
	Action<object> _onObjectiveStateChanged;

	public void OnObjectiveStateChanged(Action<object> listener)
	{
		_onObjectiveStateChanged += listener;
	}

	public void ObjectiveStateChanged(object objective)
	{
		if (_onObjectiveStateChanged != null)
			_onObjectiveStateChanged(objective);
	}
}
