using Mothership;
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Rents, renews or buys a community robot. The reply carries the server's verdict and the
/// transaction type.
/// </summary>
internal sealed class ExecuteTransactionRequest : BaseService, IServiceRequest<TransactionRequestData>, IAnswerOnComplete<RobotLevelInfo>
{
	TransactionRequestData data;

	public ExecuteTransactionRequest() : base(ServiceOperationCode.PURCHASE_RENTAL_BOT)
	{
	}

	public void Inject(TransactionRequestData data)
	{
		this.data = data;
	}

	public IServiceRequest SetAnswer(IServiceAnswer<RobotLevelInfo> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.PURCHASE_RENTAL_BOT.ToString(), data.type, data.itemId);
	}

	protected override void ParseData(Message message)
	{
		RobotLevelInfo info = new RobotLevelInfo((DupeCheckResult)message.GetInt(0u), (RobotShopTransactionType)message.GetInt(1u));
		Succeed(info);
	}
}
