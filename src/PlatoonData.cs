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

	public bool IsInPlatoon()
	{
		return _platoonId != null;
	}

	public string GetPlatoonId()
	{
		return _platoonId;
	}

	public PlatoonData Clone()
	{
		return (PlatoonData)MemberwiseClone();
	}
}
