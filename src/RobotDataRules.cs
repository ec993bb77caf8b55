/// <summary>
/// How a robot's data is shown.
/// </summary>
internal static class RobotDataRules
{
	/// <summary>
	/// The tier as shown to the player.
	/// </summary>
	public static string GetTierText(uint tier)
	{
		return tier.ToString();
	}
}
