/// <summary>
/// One cube of the tech tree as the backend lists it: its texts, its state for the player and the
/// seconds left on a premium offer (zero for none).
/// </summary>
internal sealed class TechTreeCubeData
{
	public enum State
	{
		Unlockable,
		Locked,
		NonPremium,
		Unlocked,
		PlayerLevelLocked
	}

	public CubeTypeID type;
	public string name;
	public string sprite;
	public string label;
	public string tier;
	public uint level;
	public State state;
	public float offerSeconds;
}
