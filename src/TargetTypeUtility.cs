/// <summary>
/// The kind of target on each layer, and which kinds a search keeps.
/// </summary>
internal static class TargetTypeUtility
{
	public static TargetType GetTargetType(int layer)
	{
		switch (layer)
		{
			case GameLayers.TeamBase:
				return TargetType.TeamBase;
			case GameLayers.FusionTower:
				return TargetType.FusionTower;
			case GameLayers.EqualizerTower:
				return TargetType.EqualizerTower;
			default:
				return TargetType.Player;
		}
	}

	public static bool ShouldProcessTarget(TargetType type)
	{
		return type != TargetType.EqualizerTower;
	}
}
