using System.Collections.Generic;
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the player's rentals: the reply carries, for each, its id, name, tier, thumbnail key, bay
/// number, expiry, renew-or-buy deadline, whether renewing and buying are allowed, and its buy
/// and rental prices.
/// </summary>
internal sealed class LoadPlayerRentalsRequest : BaseService, IServiceRequest, IAnswerOnComplete<Dictionary<uint, RentalGarageData>>
{
	public LoadPlayerRentalsRequest() : base(ServiceOperationCode.LOAD_PLAYER_RENTALS)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<Dictionary<uint, RentalGarageData>> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.LOAD_PLAYER_RENTALS.ToString());
	}

	protected override void ParseData(Message message)
	{
		Dictionary<uint, RentalGarageData> rentals = new Dictionary<uint, RentalGarageData>();
		for (uint i = 0; i + 10 < message.Count; i += 11)
		{
			rentals[message.GetUInt(i)] = new RentalGarageData(message.GetUInt(i), message.GetString(i + 1), message.GetUInt(i + 2), message.GetString(i + 3), message.GetUInt(i + 4), message.GetDateTime(i + 5), message.GetDateTime(i + 6), message.GetBoolean(i + 7), message.GetBoolean(i + 8), message.GetUInt(i + 9), message.GetUInt(i + 10));
		}
		Succeed(rentals);
	}
}
