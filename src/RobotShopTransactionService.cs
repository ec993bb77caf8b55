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

	public void AddRentalsLoadedListener(Action onLoaded)
	{
		Rentals.AddOnLoaded(onLoaded);
	}

	public void LoadRentals()
	{
		Rentals.LoadRecords();
	}

	public bool IsRented(uint itemId, out DateTime rentalEnd)
	{
		return Rentals.TryGetTimestamp(itemId, out rentalEnd);
	}

	public void ReloadRentals(Action onReloaded)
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
