using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads a page of the shop's community robots of a tier. The reply carries, for each robot, its
/// id, name, tier, required level, buy and rental prices, description, class, creator and
/// thumbnail key.
/// </summary>
internal sealed class RobotShopListRequest : BaseService, IServiceRequest<PagingState>, IAnswerOnComplete<RobotShopListResponse>
{
	PagingState paging;

	public RobotShopListRequest() : base(ServiceOperationCode.ROBOTSHOP_LOADITEMLIST)
	{
	}

	public void Inject(PagingState paging)
	{
		this.paging = paging;
	}

	public IServiceRequest SetAnswer(IServiceAnswer<RobotShopListResponse> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.ROBOTSHOP_LOADITEMLIST.ToString(), paging.GetPage(), paging.GetPageSize(), paging.GetTier());
	}

	protected override void ParseData(Message message)
	{
		RobotShopListResponse response = new RobotShopListResponse();
		for (uint i = 0; i + 9 < message.Count; i += 10)
		{
			response.robots.Add(new RentalSlotData(message.GetUInt(i), message.GetString(i + 1), message.GetUInt(i + 2), message.GetUInt(i + 3), message.GetUInt(i + 4), message.GetUInt(i + 5), message.GetString(i + 6), message.GetInt(i + 7), message.GetString(i + 8), message.GetString(i + 9)));
		}
		Succeed(response);
	}
}
