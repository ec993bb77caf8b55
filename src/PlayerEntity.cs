using System;

/// <summary>
/// A capture objective, which tells its listeners when it is captured or lost.
/// </summary>
internal sealed class PlayerEntity
{
	Action _onSucceeded;
	Action _onFailed;

	public void OnObjectiveSucceeded(Action listener)
	{
		_onSucceeded += listener;
	}

	public void OnObjectiveFailed(Action listener)
	{
		_onFailed += listener;
	}

	public void Succeed()
	{
		if (_onSucceeded != null)
			_onSucceeded();
	}

	public void Fail()
	{
		if (_onFailed != null)
			_onFailed();
	}
}
