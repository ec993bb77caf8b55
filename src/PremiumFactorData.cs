/// <summary>
/// The income, premium and party factors.
/// </summary>
internal class PremiumFactorData
{
	public int IncomeFactor;
	public int PremiumFactor;
	public int PartyFactor;
}
