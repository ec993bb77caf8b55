using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Deletes a rental by its item id; the answer is the id deleted.
/// </summary>
internal sealed class ExpireRentalRequest : BaseService, IServiceRequest<uint>, IAnswerOnComplete<uint>
{
	uint itemId;

	public ExpireRentalRequest() : base(ServiceOperationCode.REMOVE_PLAYER_RENTAL)
	{
	}

	public void Inject(uint itemId)
	{
		this.itemId = itemId;
	}

	public IServiceRequest SetAnswer(IServiceAnswer<uint> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.REMOVE_PLAYER_RENTAL.ToString(), itemId);
	}

	protected override void ParseData(Message message)
	{
		uint deleted = message.GetUInt(0u);
		Succeed(deleted);
	}
}
