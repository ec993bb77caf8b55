using Svelto.Command;
using Svelto.Factories;

/// <summary>
/// Shows the player the warning the server sent.
/// </summary>
internal sealed class WarnPlayerCommand : PayloadCommand<WarnPlayerData>
{
	private IGameObjectFactory gameObjectFactory;

	public WarnPlayerCommand(IGameObjectFactory gameObjectFactory)
	{
		this.gameObjectFactory = gameObjectFactory;
	}

	public override void Execute()
	{
		gameObjectFactory.Build("WarningPopup" + payload.warning);
	}
}
