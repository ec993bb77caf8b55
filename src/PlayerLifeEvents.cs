using Svelto.ES;
using Svelto.Ticker;

internal sealed class PlayerLifeEvents : ITickable, IComponent
{
	public void Tick(float deltaSec)
	{
	}
}
