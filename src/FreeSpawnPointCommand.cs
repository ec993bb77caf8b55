using Svelto.Command;

/// <summary>
/// The server has freed a spawn point for the local player: the player's machine spawns there,
/// which is raised on the network event bus.
/// </summary>
internal sealed class FreeSpawnPointCommand : PayloadCommand<RespawnPointData>
{
	private INetworkEventBus networkEventBus;

	public FreeSpawnPointCommand(INetworkEventBus networkEventBus)
	{
		this.networkEventBus = networkEventBus;
	}

	public override void Execute()
	{
		// A player has one machine, so the machine takes the player's id.
		MachineRegistrationData machine = new MachineRegistrationData(payload.playerId, payload.playerId, payload.playerId.ToString(), 0);
		networkEventBus.Notify<NetworkEvents.NetworkLocalEvent, MachineRegistrationData>(NetworkEvents.NetworkLocalEvent.OnMachineSpawned, machine);
	}
}
