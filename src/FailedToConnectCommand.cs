using Svelto.Command;
using Svelto.Factories;

/// <summary>
/// Tells the player that the game server could not be reached.
/// </summary>
internal sealed class FailedToConnectCommand : ICommand
{
	private IGameObjectFactory gameObjectFactory;

	public FailedToConnectCommand(IGameObjectFactory gameObjectFactory)
	{
		this.gameObjectFactory = gameObjectFactory;
	}

	public void Execute()
	{
		gameObjectFactory.Build("FailedToConnectDialog");
	}
}
