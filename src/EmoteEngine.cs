/*
 * An engine that keeps the game object factory handed to InitialiseEmoteView.
 */
using Svelto.ES;
using Svelto.Factories;

internal sealed class EmoteEngine : IEngine
{
	IGameObjectFactory _factory;

	public void InitialiseEmoteView(IGameObjectFactory factory)
	{
		_factory = factory;
	}
}
