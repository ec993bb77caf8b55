/// <summary>
/// The local player's platoon.
/// </summary>
internal class PlatoonData
{
	public PlatoonData Clone()
	{
		return (PlatoonData)MemberwiseClone();
	}
}
