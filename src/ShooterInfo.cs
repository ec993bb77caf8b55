/// <summary>
/// The cube a shot is fired from, and the machine it belongs to.
/// </summary>
internal sealed class ShooterInfo
{
	private int machineId;

	public ShooterInfo(int machineId)
	{
		this.machineId = machineId;
	}

	/// <summary>
	/// The shooting machine's id.
	/// </summary>
	public int GetMachineId()
	{
		return machineId;
	}
}
