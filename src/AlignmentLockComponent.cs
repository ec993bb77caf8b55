using System;

/// <summary>
/// A destroy objective, which tells its listeners when it is destroyed.
/// </summary>
internal sealed class AlignmentLockComponent
{
	Action _onSucceeded;

	public void OnObjectiveSucceeded(Action listener)
	{
		_onSucceeded += listener;
	}

	public void Succeed()
	{
		if (_onSucceeded != null)
			_onSucceeded();
	}
}
