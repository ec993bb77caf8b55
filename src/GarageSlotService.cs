using System;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The garage's bay calls to the server: buying a bay, and switching the hangar to a bay.
/// </summary>
internal sealed class GarageSlotService
{
	[Inject] internal IServiceRequestFactory ServiceRequests { private get; set; }
	[Inject] internal GarageController GarageState { private get; set; }

	public void PurchaseSlot(Action onPurchased)
	{
		PurchaseGarageSlotRequest request = ServiceRequests.Create<PurchaseGarageSlotRequest>();
		request.SetAnswer(new ServiceAnswer<GarageSlotPurchaseResult>(delegate(GarageSlotPurchaseResult result) { onPurchased(); }, ErrorWindow.ShowStandardErrorWindow));
		request.Execute();
	}

	/// <summary>
	/// The bay given becomes the selected one for its kind; the other kind keeps its selection.
	/// </summary>
	public void LeaveSlot(uint slot, bool isOwned, Action onLeft)
	{
		SlotSelectionData selection = new SlotSelectionData(isOwned ? slot : GarageState.PurchasedSlotIndex, isOwned ? GarageState.RentalSlotIndex : slot, !isOwned);
		ISetCurrentRobotRequest request = ServiceRequests.Create<ISetCurrentRobotRequest, SlotSelectionData>(selection);
		request.SetAnswer(new ServiceAnswer<SlotSelectionData>(delegate(SlotSelectionData saved) { onLeft(); }, ErrorWindow.ShowStandardErrorWindow));
		request.Execute();
	}
}
