/// <summary>
/// Runs after the hangar has switched bays.
/// </summary>
internal sealed class ajm : Svelto.Command.ICommand
{
	public void Execute()
	{
	}
}
