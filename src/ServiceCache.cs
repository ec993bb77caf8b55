/// <summary>
/// What the requests keep for the session.
/// </summary>
internal static class ServiceCache
{
	public static PremiumFactorCache PremiumFactors;
}
