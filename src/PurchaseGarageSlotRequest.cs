using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Buys a new bay with credits. The reply carries the cubes and credits left, then the new bay's
/// id and name.
/// </summary>
internal sealed class PurchaseGarageSlotRequest : BaseService, IServiceRequest, IAnswerOnComplete<GarageSlotPurchaseResult>
{
	public PurchaseGarageSlotRequest() : base(ServiceOperationCode.BUY_GARAGE_SLOT)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<GarageSlotPurchaseResult> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.BUY_GARAGE_SLOT.ToString());
	}

	protected override void ParseData(Message message)
	{
		GarageSlotPurchaseResult result = new GarageSlotPurchaseResult();
		result.newBalance = new uint[] { message.GetUInt(0u), message.GetUInt(1u) };
		result.slotId = message.GetUInt(2u);
		result.slotName = message.GetString(3u);
		Succeed(result);
	}
}
