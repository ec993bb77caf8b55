using System;
using System.Collections.Generic;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The tier tables, loaded from the server for each listener: each tier's top ranking, its
/// lowest and highest robot rating and its name.
/// </summary>
internal sealed class TierDataService : ITierData
{
	[Inject] internal IServiceRequestFactory ServiceRequests { private get; set; }

	public void RegisterOnTierDataLoaded(Action<List<float>, List<uint>, List<uint>, List<string>> onLoaded)
	{
		LoadTierDataRequest request = ServiceRequests.Create<LoadTierDataRequest>();
		request.SetAnswer(new ServiceAnswer<LoadTierDataRequest>(delegate(LoadTierDataRequest tiers)
		{
			onLoaded(tiers.rankings, tiers.minimums, tiers.maximums, tiers.names);
		}, ErrorWindow.ShowStandardErrorWindow));
		request.Execute();
	}

	public void RegisterOnFusionShieldTierDataLoaded(Action<List<uint>> onLoaded)
	{
		onLoaded(new List<uint>());
	}
}
