using Svelto.Command;

/// <summary>
/// The server has freed a spawn point for the local player: the player's machine spawns there,
/// which is raised on the network event bus.
/// </summary>
internal sealed class FreeSpawnPointCommand : CommandBase
{
	private INetworkEventBus networkEventBus;

	private RespawnPointData point;

	public FreeSpawnPointCommand(INetworkEventBus networkEventBus)
	{
		this.networkEventBus = networkEventBus;
	}

	public ICommand Chain<T>(T data)
	{
		point = data as RespawnPointData;
		return this;
	}

	public void Execute()
	{
		// A player has one machine, so the machine takes the player's id.
		MachineRegistrationData machine = new MachineRegistrationData(point.playerId, point.playerId, point.playerId.ToString(), 0);
		networkEventBus.Notify<NetworkEvents.NetworkLocalEvent, MachineRegistrationData>(NetworkEvents.NetworkLocalEvent.OnMachineSpawned, machine);
	}
}
