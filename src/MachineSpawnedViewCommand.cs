using Svelto.Command;

/// <summary>
/// Points the data sender at the local player's spawned machine.
/// </summary>
internal sealed class MachineSpawnedViewCommand : PayloadCommand<MachineRegistrationData>
{
	private DataSenderClientUnity dataSender;

	public MachineSpawnedViewCommand(DataSenderClientUnity dataSender)
	{
		this.dataSender = dataSender;
	}

	public override void Execute()
	{
		dataSender.SetMachine(payload.machineId);
	}
}
