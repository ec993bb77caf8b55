/*
 * Keeps the IDispatchWorldSwitching passed to its constructor and defines nothing else.
 */
using Svelto.ES;

internal sealed class WorldSwitchingEngine : IEngine
{
	readonly IDispatchWorldSwitching _worldSwitching;

	public WorldSwitchingEngine(IDispatchWorldSwitching worldSwitching)
	{
		_worldSwitching = worldSwitching;
	}
}
