/*
 * Sends the sunk cube counts to the server in one request; on a reply it calls onSaved, and on
 * failure it reports the standard error and then calls onFailed.
 */
using System;
using System.Collections.Generic;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// Sends the cubes sunk into the current robot to the server.
/// </summary>
internal sealed class CubeSinkService
{
	[Inject] internal IServiceRequestFactory ServiceRequests { private get; set; }

	public void SaveSunkCubes(Dictionary<uint, uint> sunkCubes, Action onSaved, Action onFailed)
	{
		SaveSunkCubesRequest request = ServiceRequests.Create<SaveSunkCubesRequest, Dictionary<uint, uint>>(sunkCubes);
		// The reply's bool is never read, so onSaved runs on any answer, whether it is true or
		// false.
		request.SetAnswer(new ServiceAnswer<bool>(delegate(bool saved) { onSaved(); }, delegate(ServiceBehaviour behaviour)
		{
			ErrorWindow.ShowStandardErrorWindow(behaviour);
			onFailed();
		}));
		request.Execute();
	}
}
