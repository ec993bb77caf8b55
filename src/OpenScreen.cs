using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Leaves the match for the menu screens: the world switches out of the simulation.
/// </summary>
internal sealed class OpenScreen : ICommand
{
	readonly bool _toMenu;

	public OpenScreen(bool toMenu)
	{
		_toMenu = toMenu;
	}

	[Inject] internal BattleFlags WorldSwitching { private get; set; }

	public void Execute()
	{
		Utility.Console.Log("OpenScreen " + _toMenu);
		WorldSwitching.SwitchWorld(false);
	}
}
