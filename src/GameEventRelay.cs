/*
 * Holds listeners for int, int-and-string and int-pair events, each added and removed separately.
 * Only the pair event is raised, through SetIntPair.
 */
using System;

/// <summary>
/// Relays object events to their listeners: SetIntPair raises the pair event.
/// </summary>
internal class GameEventRelay : ObjectEvents
{
	Action<int> _onInt;
	Action<int, string> _onIntString;
	Action<int, int> _onIntPair;

	public void AddIntListener(Action<int> listener)
	{
		_onInt += listener;
	}

	public void RemoveIntListener(Action<int> listener)
	{
		_onInt -= listener;
	}

	public void AddIntStringListener(Action<int, string> listener)
	{
		_onIntString += listener;
	}

	public void RemoveIntStringListener(Action<int, string> listener)
	{
		_onIntString -= listener;
	}

	public void AddIntPairListener(Action<int, int> listener)
	{
		_onIntPair += listener;
	}

	public void RemoveIntPairListener(Action<int, int> listener)
	{
		_onIntPair -= listener;
	}

	public void SetIntPair(int first, int second)
	{
		// Null until a listener is added and again after the last is removed.
		if (_onIntPair != null)
		{
			_onIntPair(first, second);
		}
	}
}
