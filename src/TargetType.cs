/// <summary>
/// The kinds of targetable entity.
/// </summary>
public enum TargetType
{
	Player,
	TeamBase,
	FusionShield,
	FusionTower,
	EqualizerTower
}
