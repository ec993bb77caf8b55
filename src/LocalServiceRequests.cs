using System.Collections.Generic;
using Svelto.ServiceLayer;

// The request contracts ServiceRequestRegistry maps, and the requests behind them that nothing in the
// program sends (LoadPlayersRequest and ByteArrayServiceRequest have their own files): these hold
// only what the registry's relations need, and the loading ones answer nothing.

internal interface ILoadPlayersRequest : IAnswerOnComplete<Dictionary<string, PlayerEntry>>
{
}

internal interface StatsRequest
{
}

internal interface ILoadMachineRequest : IAnswerOnComplete<byte[]>
{
}

internal interface ILoadBlueprintRequest : IAnswerOnComplete<byte[]>
{
}

internal interface ILoadSettingsRequest
{
}

internal interface ILoadValueRequest : IAnswerOnComplete<uint>
{
}

internal interface ISaveRequest
{
}

internal abstract class UnsentRequest<TAnswer> : IAnswerOnComplete<TAnswer>
{
	public IServiceRequest SetAnswer(IServiceAnswer<TAnswer> answer)
	{
		return null;
	}
}

internal sealed class LoadMachineRequest : UnsentRequest<byte[]>, ILoadMachineRequest
{
}

internal sealed class LoadBlueprintRequest : UnsentRequest<byte[]>, ILoadBlueprintRequest
{
}

internal sealed class LoadValueRequest : UnsentRequest<uint>, ILoadValueRequest
{
}

internal sealed class LoadStatsRequest : StatsRequest
{
}

internal sealed class LoadSettingsRequest : ILoadSettingsRequest
{
}

internal sealed class SaveRequest : ISaveRequest
{
}
