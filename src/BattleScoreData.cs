/// <summary>
/// The last battle's score: the score ryu, ryv logged with it, and the range ryz to ryx that the
/// score screen shows.
/// </summary>
internal struct BattleScoreData
{
	public uint ryu;
	public uint ryv;
	public uint ryx;
	public uint ryz;

	public void rzb()
	{
		ryu = 0;
		ryv = 0;
		ryx = 0;
		ryz = 0;
	}
}
