using System.Collections.Generic;
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the tier tables: the reply carries, for each tier, its top ranking, lowest and highest
/// robot rating and name. The answer is the request with its lists filled.
/// </summary>
internal sealed class LoadTierDataRequest : BaseService, IServiceRequest, IAnswerOnComplete<LoadTierDataRequest>
{
	public readonly List<float> rankings = new List<float>();
	public readonly List<uint> minimums = new List<uint>();
	public readonly List<uint> maximums = new List<uint>();
	public readonly List<string> names = new List<string>();

	public LoadTierDataRequest() : base(ServiceOperationCode.LOAD_TIER_DATA)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<LoadTierDataRequest> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.LOAD_TIER_DATA.ToString());
	}

	protected override void ParseData(Message message)
	{
		for (uint i = 0; i + 3 < message.Count; i += 4)
		{
			rankings.Add(message.GetFloat(i));
			minimums.Add(message.GetUInt(i + 1));
			maximums.Add(message.GetUInt(i + 2));
			names.Add(message.GetString(i + 3));
		}
		Succeed(this);
	}
}
