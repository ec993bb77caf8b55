using System.Collections.Generic;
using Svelto.ServiceLayer;

// The local requests ServiceRequestRegistry maps; the loading ones answer at once with an empty
// value, as nothing is stored locally.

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

internal abstract class LocalLoadRequest<TAnswer> : IAnswerOnComplete<TAnswer>, IServiceRequest
{
	readonly TAnswer _stored;
	IServiceAnswer<TAnswer> _answer;

	protected LocalLoadRequest(TAnswer stored)
	{
		_stored = stored;
	}

	public IServiceRequest SetAnswer(IServiceAnswer<TAnswer> answer)
	{
		_answer = answer;
		return this;
	}

	public void Execute()
	{
		if (_answer.succeed != null)
			_answer.succeed(_stored);
	}
}

internal sealed class LoadMachineRequest : LocalLoadRequest<byte[]>, ILoadMachineRequest
{
	public LoadMachineRequest() : base(new byte[0])
	{
	}
}

internal sealed class LoadBlueprintRequest : LocalLoadRequest<byte[]>, ILoadBlueprintRequest
{
	public LoadBlueprintRequest() : base(new byte[0])
	{
	}
}

internal sealed class LoadValueRequest : LocalLoadRequest<uint>, ILoadValueRequest
{
	public LoadValueRequest() : base(0u)
	{
	}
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
