using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the player's bays. The reply carries the selected owned bay, the selected rental, the
/// rental flag and the bay count, then for each bay its name, tier, cube count, ranking, reward
/// flag and its cubes as a count of pairs of cube id and amount.
/// </summary>
internal sealed class LoadGarageDataRequest : BaseService, ILoadGarageDataRequest
{
	public LoadGarageDataRequest() : base(ServiceOperationCode.LOAD_GARAGE_DATA)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<GarageData> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.LOAD_GARAGE_DATA.ToString());
	}

	protected override void ParseData(Message message)
	{
		GarageData data = new GarageData();
		data.purchasedSlot = message.GetUInt(0u);
		data.rentalSlot = message.GetUInt(1u);
		data.isRental = message.GetBoolean(2u);
		uint count = message.GetUInt(3u);
		uint index = 4u;
		for (uint slotId = 0; slotId < count; slotId++)
		{
			GarageSlotDependency slot = new GarageSlotDependency(slotId);
			slot.name = message.GetString(index++);
			slot.robotTier = message.GetUInt(index++);
			slot.numberCubes = message.GetUInt(index++);
			slot.robotRanking = message.GetFloat(index++);
			slot.canBeRewarded = message.GetBoolean(index++);
			uint cubeTypes = message.GetUInt(index++);
			for (uint i = 0; i < cubeTypes; i++)
			{
				uint cubeId = message.GetUInt(index++);
				slot.sunkCubes[cubeId] = message.GetUInt(index++);
			}
			data.slots.Add(slot);
		}
		Succeed(data);
	}
}
