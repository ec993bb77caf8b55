/// <summary>
/// Rules on cube types: which are in the catalog and which make a robot a mega bot.
/// </summary>
internal sealed class CubeRulesService
{
	public bool zzt(CubeTypeID cubeId)
	{
		return true;
	}

	public bool aaab(CubeTypeID cubeId)
	{
		return false;
	}

	public bool aaaa(CubeTypeID cubeId)
	{
		return false;
	}

	/// <summary>
	/// Every cube type is worth one.
	/// </summary>
	public uint zzv(CubeTypeID cubeId)
	{
		return 1u;
	}
}
