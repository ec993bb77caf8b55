using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Saves the selected owned bay and rental, and whether the rental is in use; the answer echoes
/// the selection.
/// </summary>
internal sealed class SetCurrentRobotRequest : BaseService, ISetCurrentRobotRequest
{
	SlotSelectionData selection;

	public SetCurrentRobotRequest() : base(ServiceOperationCode.SET_CURRENT_ROBOT)
	{
	}

	public void Inject(SlotSelectionData selection)
	{
		this.selection = selection;
	}

	public IServiceRequest SetAnswer(IServiceAnswer<SlotSelectionData> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.SET_CURRENT_ROBOT.ToString(), selection.purchasedSlot, selection.rentalSlot, selection.isRental);
	}

	protected override void ParseData(Message message)
	{
		SlotSelectionData saved = new SlotSelectionData(message.GetUInt(0u), message.GetUInt(1u), message.GetBoolean(2u));
		Succeed(saved);
	}
}
