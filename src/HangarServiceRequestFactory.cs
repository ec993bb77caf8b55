/*
 * Maps each request type that callers ask for to the class that serves it and that class's answer
 * type, so Create on an interface yields its concrete request.
 */
using System.Collections.Generic;
using Svelto.ServiceLayer;

/// <summary>
/// The service requests of the hangar.
/// </summary>
internal sealed class HangarServiceRequestFactory : ServiceRequestFactory
{
	public HangarServiceRequestFactory()
	{
		AddRelation<ILoadGarageDataRequest, LoadGarageDataRequest, GarageData>();
		AddRelation<ILoadGarageSlotCostRequest, LoadGarageSlotCostRequest, uint>();
		AddRelation<ISetCurrentRobotRequest, SetCurrentRobotRequest, SlotSelectionData>();
		// The thumbnail upload has no answer type, so it uses the two-type form.
		AddRelation<ISaveRobotThumbnailRequest, SaveRobotThumbnailRequest>();
		AddRelation<ILoadSlotRobotRequest, LoadSlotRobotRequest, SlotRobotData>();
		// Concrete classes registered under their own type are asked for by class name, as the bay
		// purchase is.
		AddRelation<PurchaseGarageSlotRequest, PurchaseGarageSlotRequest, GarageSlotPurchaseResult>();
		AddRelation<SaveSunkCubesRequest, SaveSunkCubesRequest, bool>();
		AddRelation<LoadWalletRequest, LoadWalletRequest, Balance>();
		AddRelation<LoadPlayerRentalsRequest, LoadPlayerRentalsRequest, Dictionary<uint, RentalGarageData>>();
		// The tier request answers with itself, its lists filled by its parse.
		AddRelation<LoadTierDataRequest, LoadTierDataRequest, LoadTierDataRequest>();
		AddRelation<LoadTechTreeRequest, LoadTechTreeRequest, TechTreeCubeData[]>();
		AddRelation<IWelcomeMessageRequest, WelcomeMessageRequest, FriendInvite>();
		// Score requests are served by the last-results loader.
		AddRelation<ScoreRequest, LoadLastResultsRequest, BattleScoreData>();
		AddRelation<ExecuteTransactionRequest, ExecuteTransactionRequest, RobotLevelInfo>();
		AddRelation<ExpireRentalRequest, ExpireRentalRequest, uint>();
		AddRelation<PurchaseRobotRequest, PurchaseRobotRequest, RobotPurchaseResult>();
		AddRelation<RobotShopListRequest, RobotShopListRequest, RobotShopListResponse>();
		AddRelation<RobotPreviewRequest, RobotPreviewRequest, RawDataHolder>();
		AddRelation<IPromoCodeRequest, ApplyPromoCodeRequest, PromoCodeResult>();
		AddRelation<IEnterGameRequest, RecordEnterGameRequest, bool>();
		AddRelation<IPremiumFactorRequest, PremiumFactorRequest, PremiumFactorData>();
		AddRelation<ILeavePlatoonRequest, LeavePlatoonRequest, PlatoonData>();
	}
}
