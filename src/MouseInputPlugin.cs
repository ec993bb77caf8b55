internal sealed class MouseInputPlugin : IInputPlugin
{
	public void Execute()
	{
	}

	public void RegisterComponent(IInputComponent component)
	{
	}

	public void UnregisterComponent(IInputComponent component)
	{
	}
}
