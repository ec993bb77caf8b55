using System;

/// <summary>
/// Cube placements refused: none of the type left, a second driving seat, a second gun type.
/// </summary>
internal sealed class PlacementAttemptEvents
{
	Action<CubeTypeID> _onNoneLeft = delegate { };
	Action _onDuplicateDrivingSeat = delegate { };
	Action _onMultipleGunTypes = delegate { };

	public void wtc(Action<CubeTypeID> listener)
	{
		_onNoneLeft += listener;
	}

	public void wtd(Action<CubeTypeID> listener)
	{
		_onNoneLeft -= listener;
	}

	public void wtg(Action listener)
	{
		_onDuplicateDrivingSeat += listener;
	}

	public void wth(Action listener)
	{
		_onDuplicateDrivingSeat -= listener;
	}

	public void wti(Action listener)
	{
		_onMultipleGunTypes += listener;
	}

	public void wtj(Action listener)
	{
		_onMultipleGunTypes -= listener;
	}
}
