using Svelto.Command;

/// <summary>
/// Points the data sender at the local player's spawned machine.
/// </summary>
internal sealed class MachineSpawnedViewCommand : CommandBase
{
	private DataSenderClientUnity dataSender;

	private MachineRegistrationData machine;

	public MachineSpawnedViewCommand(DataSenderClientUnity dataSender)
	{
		this.dataSender = dataSender;
	}

	public ICommand Chain<T>(T data)
	{
		machine = data as MachineRegistrationData;
		return this;
	}

	public void Execute()
	{
		dataSender.SetMachine(machine.machineId);
	}
}
