/*
 * Holds the player's rentals keyed by id. Each successful LoadRecords answer replaces them all,
 * and then every loaded listener runs. The store is empty until a load succeeds, and only the
 * success callback replaces the records.
 */
using System;
using System.Collections.Generic;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The player's rentals by id, as last loaded from the server.
/// </summary>
internal sealed class RentalRecordStore : IRecordStore
{
	[Inject] internal IServiceRequestFactory ServiceRequests { private get; set; }

	Dictionary<uint, RentalGarageData> records = new Dictionary<uint, RentalGarageData>();
	Action loaded = delegate { };

	public Dictionary<uint, RentalGarageData> GetRecordsById()
	{
		// Callers get the live dictionary, which a later load swaps out rather than changes.
		return records;
	}

	public void AddOnLoaded(Action listener)
	{
		loaded += listener;
	}

	public void RemoveOnLoaded(Action listener)
	{
		loaded -= listener;
	}

	public void LoadRecords()
	{
		LoadPlayerRentalsRequest request = ServiceRequests.Create<LoadPlayerRentalsRequest>();
		request.SetAnswer(new ServiceAnswer<Dictionary<uint, RentalGarageData>>(delegate(Dictionary<uint, RentalGarageData> rentals)
		{
			records = rentals;
			loaded();
		}, ErrorWindow.ShowStandardErrorWindow));
		request.Execute();
	}

	public RentalGarageData GetRecord(uint id)
	{
		// An id that is not present throws KeyNotFoundException. TryGetTimestamp is the checked
		// lookup.
		return records[id];
	}

	public bool TryGetTimestamp(uint id, out DateTime expiry)
	{
		RentalGarageData record;
		bool found = records.TryGetValue(id, out record);
		expiry = found ? record.oal() : default(DateTime);
		return found;
	}
}
