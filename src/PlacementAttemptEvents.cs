using System;

/// <summary>
/// Cube placements refused: none of the type left, a second driving seat, a second gun type.
/// </summary>
internal sealed class PlacementAttemptEvents
{
	Action<CubeTypeID> _onNoneLeft = delegate { };
	Action _onDuplicateDrivingSeat = delegate { };
	Action _onMultipleGunTypes = delegate { };

	public void AddNoneLeftListener(Action<CubeTypeID> listener)
	{
		_onNoneLeft += listener;
	}

	public void RemoveNoneLeftListener(Action<CubeTypeID> listener)
	{
		_onNoneLeft -= listener;
	}

	public void AddDuplicateDrivingSeatListener(Action listener)
	{
		_onDuplicateDrivingSeat += listener;
	}

	public void RemoveDuplicateDrivingSeatListener(Action listener)
	{
		_onDuplicateDrivingSeat -= listener;
	}

	public void AddMultipleGunTypesListener(Action listener)
	{
		_onMultipleGunTypes += listener;
	}

	public void RemoveMultipleGunTypesListener(Action listener)
	{
		_onMultipleGunTypes -= listener;
	}
}
