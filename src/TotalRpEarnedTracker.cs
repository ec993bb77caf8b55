/*
 * Keeps the total RP and two listener sets: loaded listeners run once, at the first update or at
 * once if already loaded, while change listeners run on every update and delta.
 */
using System;

/// <summary>
/// The total RP earned: loaded once, then changed by deltas.
/// </summary>
internal sealed class TotalRpEarnedTracker : ITotalRPEarned
{
	uint _total;
	bool _loaded;
	Action<uint> _onLoaded = delegate { };
	Action<uint> _onChanged = delegate { };

	public void UpdateTotalRPEarned(uint total)
	{
		_total = total;
		_loaded = true;
		Action<uint> onLoaded = _onLoaded;
		_onLoaded = delegate { };
		onLoaded(total);
		_onChanged(total);
	}

	public void OnTotalRPEarnedLoaded(Action<uint> onLoaded)
	{
		if (_loaded)
			onLoaded(_total);
		else
			_onLoaded += onLoaded;
	}

	public void OnTotalRPEarnedChanged(Action<uint> onChanged)
	{
		_onChanged += onChanged;
	}

	public void ChangeTotalRPEarned(int delta)
	{
		// A sum below zero wraps in an unchecked context: 5 + -7 gives 4294967294.
		_total = (uint)(_total + delta);
		_onChanged(_total);
	}
}
