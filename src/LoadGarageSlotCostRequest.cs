/*
 * Sends a message named after its operation code with no arguments, reads the price from the
 * reply's first field, and hands it to the answer set earlier.
 */
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the price of a new bay, in credits.
/// </summary>
internal sealed class LoadGarageSlotCostRequest : BaseService, ILoadGarageSlotCostRequest
{
	public LoadGarageSlotCostRequest() : base(ServiceOperationCode.LOAD_GARAGE_SLOT_COST)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<uint> answer)
	{
		_answer = answer;
		// Returning the request lets Execute be chained after SetAnswer.
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.LOAD_GARAGE_SLOT_COST.ToString());
	}

	protected override void ParseData(Message message)
	{
		uint price = message.GetUInt(0u);
		Succeed(price);
	}
}
