/// <summary>
/// Rules on cube types: which are in the catalog and which make a robot a mega bot.
/// </summary>
internal sealed class CubeRulesService
{
	public bool IsInCatalog(CubeTypeID cubeId)
	{
		return true;
	}

	public bool IsMegaBotCube(CubeTypeID cubeId)
	{
		return false;
	}

	public bool IsDriverSeat(CubeTypeID cubeId)
	{
		return false;
	}

	/// <summary>
	/// Every cube type is worth one.
	/// </summary>
	public uint GetCubeValue(CubeTypeID cubeId)
	{
		return 1u;
	}
}
