using Svelto.Command;
using Svelto.Factories;

/// <summary>
/// Tells the player that the game server could not be reached, and why.
/// </summary>
internal sealed class FailedToConnectCommand : PayloadCommand<string>
{
	private IGameObjectFactory gameObjectFactory;

	public FailedToConnectCommand(IGameObjectFactory gameObjectFactory)
	{
		this.gameObjectFactory = gameObjectFactory;
	}

	public override void Execute()
	{
		gameObjectFactory.Build("FailedToConnectDialog");
		Utility.Console.LogError(payload);
	}
}
