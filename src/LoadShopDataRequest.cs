/*
 * Sends the special-item list operation with no arguments. ParseData reads the reply as
 * alternating cube id and price into a ShopData, which goes to Succeed.
 */
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the shop's data: the reply carries pairs of cube id and price.
/// </summary>
internal sealed class LoadShopDataRequest : BaseService, ILoadShopDataRequest, IServiceRequest
{
	public LoadShopDataRequest() : base(ServiceOperationCode.LOAD_SPECIAL_ITEM_LIST)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<ShopData> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.LOAD_SPECIAL_ITEM_LIST.ToString());
	}

	protected override void ParseData(Message message)
	{
		ShopData data = new ShopData();
		// The i + 1 bound stops before an unpaired last value: a count of 5 reads the pairs at 0
		// and 2 and leaves index 4 unread.
		for (uint i = 0; i + 1 < message.Count; i += 2)
		{
			data.prices[message.GetUInt(i)] = message.GetUInt(i + 1);
		}
		Succeed(data);
	}
}
