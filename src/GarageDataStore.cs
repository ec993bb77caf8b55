/*
 * Loads the garage from the server and reports a bay's robot tier to the tier listeners. Adding a
 * listener loads the garage and reports the owned bay the server marks as selected. Switching to
 * an owned bay loads again and reports that bay. The last reported bay is kept for GetCubeCount.
 */
using System;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The robot in the hangar as the server stores it: its tier is reported to the listeners when
/// they subscribe and whenever the garage changes to another owned bay.
/// </summary>
internal sealed class GarageDataStore : IGarageDataStore
{
	[Inject] internal IServiceRequestFactory ServiceRequests { private get; set; }
	[Inject] internal GarageController GarageState { private get; set; }

	Action<uint> tierChanged = delegate { };
	Action<bool, bool> statusChanged = delegate { };
	Action<bool> result = delegate { };
	GarageData garage;
	uint currentSlot;

	public void AddCubeListener(Action<uint> listener)
	{
		tierChanged += listener;
		// Subscribes again on every call, and each load reports to every tier listener, not just
		// the new one.
		GarageState.AddSlotChangedListener(OnSlotChanged);
		Load(delegate { ReportTier(garage.purchasedSlot); });
	}

	public void RemoveCubeListener(Action<uint> listener)
	{
		tierChanged -= listener;
		GarageState.RemoveSlotChangedListener(OnSlotChanged);
	}

	public void RequestCubeUnlock(CubeTypeID cubeId, Action<bool> onDone)
	{
		// Answers false at once, without a request.
		onDone(false);
	}

	public void SubscribeStatusChanged(Action<bool, bool> listener)
	{
		statusChanged += listener;
	}

	public bool IsReady()
	{
		return garage != null;
	}

	public uint GetCubeCount()
	{
		// Needs a loaded garage (see IsReady). currentSlot is 0 until a tier is reported, and the
		// bay number is used as the list index.
		return garage.slots[(int)currentSlot].numberCubes;
	}

	public void SubscribeResult(Action<bool> listener)
	{
		result += listener;
	}

	public void SubscribeResult(uint cubeId, Action<bool> listener)
	{
		result += listener;
	}

	void OnSlotChanged(uint slot, bool isOwned)
	{
		// Rentals are ignored; only an owned bay triggers a reload.
		if (isOwned)
		{
			Load(delegate { ReportTier(slot); });
		}
	}

	void Load(Action onLoaded)
	{
		ILoadGarageDataRequest request = ServiceRequests.Create<ILoadGarageDataRequest>();
		request.SetAnswer(new ServiceAnswer<GarageData>(delegate(GarageData data)
		{
			garage = data;
			onLoaded();
		}, ErrorWindow.ShowStandardErrorWindow));
		request.Execute();
	}

	void ReportTier(uint slot)
	{
		currentSlot = slot;
		tierChanged(garage.slots[(int)slot].robotTier);
	}
}
