/// <summary>
/// The cube grid of each target, which an explosion breaks up.
/// </summary>
internal sealed class ExplosionDataProvider : TargetTable<DamageArea>
{
	public DamageArea GetBallisticNumbers(TargetType type, int id)
	{
		return Get(type, id);
	}
}
