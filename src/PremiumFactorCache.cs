/// <summary>
/// The factors loaded this session; empty until the backend has answered.
/// </summary>
internal class PremiumFactorCache
{
	public int? IncomeFactor;
	public int? PremiumFactor;
	public int? PartyFactor;
}
