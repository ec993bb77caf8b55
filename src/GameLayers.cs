/// <summary>
/// The physics layers of the targets.
/// </summary>
internal static class GameLayers
{
	public const int PlayerMachine = 10;

	public const int TeamBase = 11;

	public const int FusionTower = 12;

	public const int EqualizerTower = 13;
}
