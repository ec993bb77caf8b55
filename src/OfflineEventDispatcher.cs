/*
 * Delivers events locally, with no server. Each event keeps a list of commands in registration
 * order. Sending an event runs every command on that list, and first chains the payload into those
 * that derive from CommandBase.
 */
using System.Collections.Generic;
using Svelto.Command;

/// <summary>
/// With no server, an event sent is handed straight to the commands registered for it.
/// </summary>
internal sealed class OfflineEventDispatcher : EventDispatcher
{
	private Dictionary<NetworkEvents.NetworkEvent, List<ICommand>> commands = new Dictionary<NetworkEvents.NetworkEvent, List<ICommand>>();

	public void DispatchEvent(NetworkEvents.NetworkEvent networkEvent, ICommand command)
	{
		List<ICommand> registered;
		if (!commands.TryGetValue(networkEvent, out registered))
		{
			registered = new List<ICommand>();
			commands.Add(networkEvent, registered);
		}
		registered.Add(command);
	}

	/// <summary>
	/// The payload type T is not recorded, so this registers exactly as the untyped overload does.
	/// </summary>
	public void DispatchEvent<T>(NetworkEvents.NetworkEvent networkEvent, ICommand command) where T : AttackEvent
	{
		DispatchEvent(networkEvent, command);
	}

	public void SendEvent(NetworkEvents.NetworkEvent networkEvent, AttackEvent data)
	{
		List<ICommand> registered;
		if (!commands.TryGetValue(networkEvent, out registered))
		{
			return;
		}
		foreach (ICommand command in registered)
		{
			// Commands that are not CommandBase get no payload and are only executed.
			if (command is CommandBase)
			{
				((CommandBase)command).Chain<AttackEvent>(data);
			}
			command.Execute();
		}
	}

	public void SendEvent(NetworkEvents.NetworkEvent networkEvent, NetworkMessage message)
	{
		// A message carries no AttackEvent, so each CommandBase command on the list is chained
		// with null before it runs.
		SendEvent(networkEvent, (AttackEvent)null);
	}
}
