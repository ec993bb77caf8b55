using Svelto.Ticker;

/// <summary>
/// The match time, in seconds of ticks since the clock was built.
/// </summary>
internal sealed class GameClock : ITickable
{
	float _time;

	public void Tick(float deltaSec)
	{
		_time += deltaSec;
	}

	public float GetTime()
	{
		return _time;
	}
}
