using System;

/// <summary>
/// Reports a robot's new ranking with its bay.
/// </summary>
internal sealed class RobotRankingEvents
{
	Action<float, uint> rankingChanged = delegate { };

	public void AddRankingChangedListener(Action<float, uint> listener)
	{
		rankingChanged += listener;
	}

	public void RemoveRankingChangedListener(Action<float, uint> listener)
	{
		rankingChanged -= listener;
	}
}
