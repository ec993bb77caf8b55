/// <summary>
/// The last battle's score: the score, ryv logged with it, and the range rangeFrom to rangeTo that
/// the score screen shows.
/// </summary>
internal struct BattleScoreData
{
	public uint score;
	public uint ryv;
	public uint rangeTo;
	public uint rangeFrom;

	public void Reset()
	{
		score = 0;
		ryv = 0;
		rangeTo = 0;
		rangeFrom = 0;
	}
}
