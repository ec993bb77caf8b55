/// <summary>
/// Whether leaving the garage should keep the hangar's robot as it is.
/// </summary>
internal sealed class bh
{
	bool keepRobot;

	public bool __n7505d26316deccbf25cbacaf()
	{
		return keepRobot;
	}
}
