/*
 * A tickable component whose per-frame Tick has an empty body.
 */
using Svelto.ES;
using Svelto.Ticker;

internal sealed class MachineFactoryBehaviour : ITickable, IComponent
{
	public void Tick(float deltaSec)
	{
	}
}
