/*
 * Maps each request interface to the class that builds it and the result type it answers with, so
 * online service requests can be created by their interface.
 */
using Svelto.ServiceLayer;

/// <summary>
/// The service requests of an online match.
/// </summary>
internal class OnlineServiceRequestFactory : ServiceRequestFactory
{
	public OnlineServiceRequestFactory()
	{
		AddRelation<IPromoCodeRequest, ApplyPromoCodeRequest, PromoCodeResult>();
		AddRelation<IEnterGameRequest, RecordEnterGameRequest, bool>();
		AddRelation<IPremiumFactorRequest, PremiumFactorRequest, PremiumFactorData>();
		AddRelation<ILeavePlatoonRequest, LeavePlatoonRequest, PlatoonData>();
		AddRelation<ILoadShopDataRequest, LoadShopDataRequest, ShopData>();
	}
}
