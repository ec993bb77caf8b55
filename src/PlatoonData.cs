/// <summary>
/// The local player's platoon; no id means no platoon.
/// </summary>
internal class PlatoonData
{
	readonly string _platoonId;

	public PlatoonData()
	{
	}

	public PlatoonData(string platoonId)
	{
		_platoonId = platoonId;
	}

	public bool dsz()
	{
		return _platoonId != null;
	}

	public string dst()
	{
		return _platoonId;
	}

	public PlatoonData Clone()
	{
		return (PlatoonData)MemberwiseClone();
	}
}
