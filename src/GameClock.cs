using Svelto.Ticker;

internal sealed class GameClock : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}
