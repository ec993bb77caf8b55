/// <summary>
/// Whether leaving the garage should keep the hangar's robot as it is.
/// </summary>
internal sealed class GarageExitPolicy
{
	bool keepRobot;

	public bool KeepsRobot()
	{
		return keepRobot;
	}
}
