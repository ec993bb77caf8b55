using Svelto.ServiceLayer;

/// <summary>
/// The service requests of an offline match.
/// </summary>
internal sealed class SPServiceRequestFactory : ServiceRequestFactory
{
	public SPServiceRequestFactory()
	{
		Backend.PlayerBackend.Start();
		AddRelation<IPromoCodeRequest, ApplyPromoCodeRequest, PromoCodeResult>();
		AddRelation<IEnterGameRequest, RecordEnterGameRequest, bool>();
		AddRelation<IPremiumFactorRequest, PremiumFactorRequest, PremiumFactorData>();
		AddRelation<ILeavePlatoonRequest, LeavePlatoonRequest, PlatoonData>();
		AddRelation<ILoadShopDataRequest, LoadShopDataRequest, ShopData>();
	}
}
