using System;
using Svelto.IoC;

/// <summary>
/// The player's rentals as the robot shop sees them, kept by the rental store: a callback when
/// they are loaded, loading them, a robot's rental end by its id, and a reload that calls back
/// once it is done.
/// </summary>
internal sealed class RobotShopTransactionService
{
	[Inject] internal IRecordStore Rentals { private get; set; }

	public void __n67be955c15b3594aad3d0937(Action onLoaded)
	{
		Rentals.AddOnLoaded(onLoaded);
	}

	public void __n1c03060ebb7af3ef938dacd5()
	{
		Rentals.LoadRecords();
	}

	public bool __n54d96d200128c24db0f95487(uint itemId, out DateTime rentalEnd)
	{
		return Rentals.TryGetTimestamp(itemId, out rentalEnd);
	}

	public void __n66bb1d0a63a886436e523413(Action onReloaded)
	{
		Action once = null;
		once = delegate
		{
			Rentals.RemoveOnLoaded(once);
			onReloaded();
		};
		Rentals.AddOnLoaded(once);
		Rentals.LoadRecords();
	}
}
