/// <summary>
/// An input plugin whose execute, register and unregister steps all do nothing.
/// </summary>
internal sealed class GamepadInputPlugin : IInputPlugin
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
