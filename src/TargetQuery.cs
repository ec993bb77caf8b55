/// <summary>
/// The targets alive in the match.
/// </summary>
internal sealed class TargetQuery : TargetTable<bool>
{
	public void RemoveTarget(TargetType type, int id)
	{
		UnregisterTarget(type, id);
	}

	public bool IsAlive(TargetType type, int id)
	{
		return IsRegistered(type, id);
	}
}
