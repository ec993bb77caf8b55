/*
 * Sends a robot-shop purchase for one machine uid. Inject has to set the uid before SetupMessage
 * builds the message, which carries the uid as its only argument after the operation code.
 */
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Buys the featured robot by its machine uid.
/// </summary>
internal sealed class PurchaseRobotRequest : BaseService, IServiceRequest<uint>, IAnswerOnComplete<RobotPurchaseResult>
{
	uint machineUid;

	public PurchaseRobotRequest() : base(ServiceOperationCode.ROBOTSHOP_PURCHASE)
	{
	}

	public void Inject(uint machineUid)
	{
		this.machineUid = machineUid;
	}

	public IServiceRequest SetAnswer(IServiceAnswer<RobotPurchaseResult> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.ROBOTSHOP_PURCHASE.ToString(), machineUid);
	}

	protected override void ParseData(Message message)
	{
		// The reply's contents are not read, and an empty result reports success.
		Succeed(new RobotPurchaseResult());
	}
}
