using Svelto.Command;

/// <summary>
/// Leaves the match for the menu screens.
/// </summary>
internal sealed class OpenScreen : ICommand
{
	readonly bool _toMenu;

	public OpenScreen(bool toMenu)
	{
		_toMenu = toMenu;
	}

	public void Execute()
	{
		Utility.Console.Log("OpenScreen " + _toMenu);
	}
}
