using Mothership;
using Svelto.IoC;

/// <summary>
/// The garage's bay commands: picking a bay, naming its robot and going back to an owned bay.
/// A picked bay stays pending until the garage closes, which commits and saves it.
/// </summary>
internal sealed class IGarageSlotCommands
{
	[Inject] internal GarageController GarageState { private get; set; }
	[Inject] internal IRecordStore Rentals { private get; set; }

	public IGarageSlotCommands(GarageView view, IContainer container)
	{
		this.view = view;
		this.view.SetSlotCommands(this);
		container.Inject(this);
	}

	public void PickSlot(uint slotId, bool isOwned)
	{
		GarageState.CurrentSlotIndex = slotId;
		GarageState.IsSlotRentalPending = !isOwned;
		if (!isOwned)
		{
			view.ShowRentalGarage(slotId, Rentals.GetRecord(slotId));
		}
		else
		{
			view.SetCurrentGarageData(slotId, GarageState.GetSlot(slotId));
		}
	}

	public void ResetSlot(uint slot)
	{
		GarageState.ResetSlot(slot);
	}

	public void SetSlotName(string name)
	{
		GarageState.SetSlotName(name);
	}

	GarageView view;
}
