using Svelto.Command;
using Svelto.Factories;

/// <summary>
/// Tells the player that the connection to the game server is gone.
/// </summary>
internal sealed class ConnectionLostCommand : ICommand
{
	private IGameObjectFactory gameObjectFactory;

	public ConnectionLostCommand(IGameObjectFactory gameObjectFactory)
	{
		this.gameObjectFactory = gameObjectFactory;
	}

	public void Execute()
	{
		gameObjectFactory.Build("ConnectionLostDialog");
	}
}
