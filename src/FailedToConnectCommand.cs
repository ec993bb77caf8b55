using Svelto.Command;
using Svelto.Factories;

/// <summary>
/// Tells the player that the game server could not be reached, and why.
/// </summary>
internal sealed class FailedToConnectCommand : CommandBase
{
	private IGameObjectFactory gameObjectFactory;

	private string reason;

	public FailedToConnectCommand(IGameObjectFactory gameObjectFactory)
	{
		this.gameObjectFactory = gameObjectFactory;
	}

	public ICommand Chain<T>(T data)
	{
		reason = data as string;
		return this;
	}

	public void Execute()
	{
		gameObjectFactory.Build("FailedToConnectDialog");
		Utility.Console.LogError(reason);
	}
}
