/*
 * Every member has an empty body, so callers can register commands and send events, payloads or
 * raw data without checking for a room; a command it is given is never stored or run, and no
 * argument is read, even when null.
 */
using Svelto.Command;
using UnityEngine;

/// <summary>
/// The room dispatcher of a match with no room: nothing is registered and nothing is sent.
/// </summary>
internal sealed class NullRoomEventDispatcher : RoomEventDispatcher
{
	/// <summary>
	/// The command is dropped, so nothing registered here runs later.
	/// </summary>
	public void DispatchCommand(NetworkEvents.NetworkEvent evt, ICommand cmd)
	{
	}

	public void DispatchCommand<T>(NetworkEvents.NetworkEvent evt, ICommand cmd) where T : AttackEvent
	{
	}

	public void SendToPlayer(NetworkEvents.NetworkEvent evt, int playerId, AttackEvent payload)
	{
	}

	public void SendToPlayers(NetworkEvents.NetworkEvent evt, int[] recipientIds, AttackEvent payload)
	{
	}

	public void SendToAll(NetworkEvents.NetworkEvent evt, AttackEvent payload)
	{
	}

	public void SendToTarget(NetworkEvents.NetworkEvent evt, int playerId, AttackEvent payload)
	{
	}

	/// <summary>
	/// Neither the rpcCall nor the data is read, so a null or empty array is accepted.
	/// </summary>
	public void SendData<T>(NetworkEvents.NetworkEvent evt, T rpcCall, byte[] data)
	{
	}

	public void SendData<T>(NetworkEvents.NetworkEvent evt, T rpcCall, byte[] data, NetworkViewID networkViewId)
	{
	}
}
