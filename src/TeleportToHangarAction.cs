using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Teleports the player's robot out of the match, back to the hangar: the world switches out of
/// the simulation.
/// </summary>
internal sealed class TeleportToHangarAction : ICommand
{
	[Inject] internal BattleFlags WorldSwitching { private get; set; }

	public void Execute()
	{
		Utility.Console.Log("TeleportToHangarAction");
		WorldSwitching.SwitchWorld(false);
	}
}
