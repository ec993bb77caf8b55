using System.Collections.Generic;
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the player's build entries, by id: the reply carries each entry's id, name, three values,
/// movement part name and category in turn.
/// </summary>
internal sealed class LoadPlayersRequest : BaseService, IServiceRequest, ILoadPlayersRequest
{
	public LoadPlayersRequest() : base(ServiceOperationCode.LOAD_CUBE_LIST)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<Dictionary<string, PlayerEntry>> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.LOAD_CUBE_LIST.ToString());
	}

	protected override void ParseData(Message message)
	{
		Dictionary<string, PlayerEntry> entries = new Dictionary<string, PlayerEntry>();
		for (uint i = 0; i < message.Count; i += 7)
		{
			PlayerEntry entry = new PlayerEntry(message.GetString(i));
			entry.name = message.GetString(i + 1);
			entry.wrx = message.GetUInt(i + 2);
			entry.wry = message.GetUInt(i + 3);
			entry.wru = message.GetUInt(i + 4);
			entry.movementName = message.GetString(i + 5);
			entry.category = (CubeCategory)message.GetInt(i + 6);
			entries.Add(entry.GetId(), entry);
		}
		Succeed(entries);
	}
}
