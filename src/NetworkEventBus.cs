using System.Collections.Generic;
using Svelto.Command;

/// <summary>
/// Runs the commands registered for a local network event, in the order they were registered. Data
/// given with the event reaches each command that takes an argument.
/// </summary>
internal sealed class NetworkEventBus : INetworkEventBus
{
	private Dictionary<object, List<ICommand>> commands = new Dictionary<object, List<ICommand>>();

	public void DispatchCommand<T>(T eventId, ICommand command)
	{
		List<ICommand> registered;
		if (!commands.TryGetValue(eventId, out registered))
		{
			registered = new List<ICommand>();
			commands.Add(eventId, registered);
		}
		registered.Add(command);
	}

	public void UnregisterCommand<T>(T eventId, ICommand command)
	{
		List<ICommand> registered;
		if (commands.TryGetValue(eventId, out registered))
		{
			registered.Remove(command);
		}
	}

	public void Notify<T>(T eventId)
	{
		List<ICommand> registered;
		if (commands.TryGetValue(eventId, out registered))
		{
			foreach (ICommand command in registered.ToArray())
			{
				command.Execute();
			}
		}
	}

	public void Notify<T, U>(T eventId, U data)
	{
		List<ICommand> registered;
		if (commands.TryGetValue(eventId, out registered))
		{
			foreach (ICommand command in registered.ToArray())
			{
				if (command is CommandBase)
				{
					((CommandBase)command).Chain<U>(data);
				}
				command.Execute();
			}
		}
	}

	public void Notify<T>(T eventId, object[] data)
	{
		Notify<T, object[]>(eventId, data);
	}
}
