using Svelto.Command;

/// <summary>
/// Teleports the player's robot out of the match, back to the hangar.
/// </summary>
internal sealed class TeleportToHangarAction : ICommand
{
	public void Execute()
	{
		Utility.Console.Log("TeleportToHangarAction");
	}
}
