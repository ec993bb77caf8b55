using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the last battle's score: the reply carries score, ryv, rangeTo and rangeFrom in that order.
/// </summary>
internal sealed class LoadLastResultsRequest : BaseService, ScoreRequest
{
	public LoadLastResultsRequest() : base(ServiceOperationCode.LOAD_LAST_RESULTS)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<BattleScoreData> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.LOAD_LAST_RESULTS.ToString());
	}

	protected override void ParseData(Message message)
	{
		BattleScoreData data = new BattleScoreData();
		data.score = message.GetUInt(0u);
		data.ryv = message.GetUInt(1u);
		data.rangeTo = message.GetUInt(2u);
		data.rangeFrom = message.GetUInt(3u);
		Succeed(data);
	}
}
