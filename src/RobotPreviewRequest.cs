/*
 * Sends the id given to Inject and wraps the reply's byte array in a RawDataHolder for the
 * answer's succeed handler; Inject must come before Execute, which builds the message.
 */
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads a community robot's machine data, for its preview.
/// </summary>
internal sealed class RobotPreviewRequest : BaseService, IServiceRequest<uint>, IAnswerOnComplete<RawDataHolder>
{
	uint itemId;

	public RobotPreviewRequest() : base(ServiceOperationCode.ROBOTSHOP_LOADITEMDATA)
	{
	}

	public void Inject(uint itemId)
	{
		this.itemId = itemId;
	}

	public IServiceRequest SetAnswer(IServiceAnswer<RawDataHolder> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		// The id is the only argument after the operation code's name, which serves as the message
		// type.
		return Message.Create(ServiceOperationCode.ROBOTSHOP_LOADITEMDATA.ToString(), itemId);
	}

	protected override void ParseData(Message message)
	{
		RawDataHolder holder = new RawDataHolder();
		holder.data = message.GetByteArray(0u);
		Succeed(holder);
	}
}
