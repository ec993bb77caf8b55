using System;
using System.Collections.Generic;
using Svelto.Command;
using UnityEngine;

/// <summary>
/// Sends events to the game server through its network view, and runs the commands registered for
/// each event the server sends, handing each command that takes an argument the event's payload.
/// </summary>
internal sealed class NetworkEventDispatcher : MonoBehaviour, EventDispatcher
{
	private Dictionary<NetworkEvents.NetworkEvent, List<KeyValuePair<ICommand, Type>>> commands = new Dictionary<NetworkEvents.NetworkEvent, List<KeyValuePair<ICommand, Type>>>();

	private NetworkView view;

	private void Awake()
	{
		view = gameObject.AddComponent<NetworkView>();
	}

	public void DispatchEvent(NetworkEvents.NetworkEvent networkEvent, ICommand command)
	{
		Register(networkEvent, command, typeof(AttackEvent));
	}

	public void DispatchEvent<T>(NetworkEvents.NetworkEvent networkEvent, ICommand command) where T : AttackEvent
	{
		Register(networkEvent, command, typeof(T));
	}

	public void SendEvent(NetworkEvents.NetworkEvent networkEvent, AttackEvent data)
	{
		view.RPC("ReceiveEvent", Network.connections[0], (int)networkEvent, data.Serialize());
	}

	public void SendEvent(NetworkEvents.NetworkEvent networkEvent, NetworkMessage message)
	{
		view.RPC("ReceiveEvent", Network.connections[0], (int)networkEvent, new byte[0]);
	}

	/// <summary>
	/// The payload type the commands of an event were registered with.
	/// </summary>
	internal Type GetPayloadType(NetworkEvents.NetworkEvent networkEvent)
	{
		List<KeyValuePair<ICommand, Type>> registered;
		if (!commands.TryGetValue(networkEvent, out registered))
		{
			return typeof(AttackEvent);
		}
		return registered[0].Value;
	}

	private void Register(NetworkEvents.NetworkEvent networkEvent, ICommand command, Type payloadType)
	{
		List<KeyValuePair<ICommand, Type>> registered;
		if (!commands.TryGetValue(networkEvent, out registered))
		{
			registered = new List<KeyValuePair<ICommand, Type>>();
			commands.Add(networkEvent, registered);
		}
		registered.Add(new KeyValuePair<ICommand, Type>(command, payloadType));
	}

	/// <summary>
	/// Once the engine reports the connection, the client asks the server for its room.
	/// </summary>
	private void OnConnectedToServer()
	{
		SendEvent(NetworkEvents.NetworkEvent.OnConnectingToRoom, new AttackEvent());
	}

	private void ReceiveEvent(int networkEvent, byte[] data)
	{
		List<KeyValuePair<ICommand, Type>> registered;
		if (!commands.TryGetValue((NetworkEvents.NetworkEvent)networkEvent, out registered))
		{
			return;
		}
		foreach (KeyValuePair<ICommand, Type> entry in registered)
		{
			if (entry.Key is CommandBase)
			{
				((CommandBase)entry.Key).Chain<AttackEvent>((AttackEvent)Activator.CreateInstance(entry.Value, new object[] { data }));
			}
			entry.Key.Execute();
			Utility.Console.Log(entry.Key.GetType().Name);
		}
	}
}
