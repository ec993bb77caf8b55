using System;
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the tech tree: the reply carries, for each cube, its id, name, sprite, button label, tier,
/// player level needed, state name and premium offer seconds.
/// </summary>
internal sealed class LoadTechTreeRequest : BaseService, IServiceRequest, IAnswerOnComplete<TechTreeCubeData[]>
{
	public LoadTechTreeRequest() : base(ServiceOperationCode.LOAD_TECHTREE)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<TechTreeCubeData[]> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.LOAD_TECHTREE.ToString());
	}

	protected override void ParseData(Message message)
	{
		TechTreeCubeData[] cubes = new TechTreeCubeData[message.Count / 8];
		for (uint i = 0; i < cubes.Length; i++)
		{
			uint at = i * 8;
			TechTreeCubeData cube = new TechTreeCubeData();
			cube.type = message.GetUInt(at);
			cube.name = message.GetString(at + 1);
			cube.sprite = message.GetString(at + 2);
			cube.label = message.GetString(at + 3);
			cube.tier = message.GetString(at + 4);
			cube.level = message.GetUInt(at + 5);
			cube.state = (TechTreeCubeData.State)Enum.Parse(typeof(TechTreeCubeData.State), message.GetString(at + 6));
			cube.offerSeconds = message.GetFloat(at + 7);
			cubes[i] = cube;
		}
		Succeed(cubes);
	}
}
