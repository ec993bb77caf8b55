using Svelto.Command;
using Svelto.Factories;

/// <summary>
/// Shows the player the warning the server sent.
/// </summary>
internal sealed class WarnPlayerCommand : CommandBase
{
	private IGameObjectFactory gameObjectFactory;

	private WarnPlayerData warning;

	public WarnPlayerCommand(IGameObjectFactory gameObjectFactory)
	{
		this.gameObjectFactory = gameObjectFactory;
	}

	public ICommand Chain<T>(T data)
	{
		warning = data as WarnPlayerData;
		return this;
	}

	public void Execute()
	{
		gameObjectFactory.Build("WarningPopup" + warning.warning);
	}
}
