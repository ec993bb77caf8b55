/*
 * Sends the injected dictionary after the operation name as a flat list, each cube id followed by
 * its amount, and reports true to the answer once a reply arrives.
 */
using System.Collections.Generic;
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Saves the cubes sunk into the current robot, as pairs of cube id and amount.
/// </summary>
internal sealed class SaveSunkCubesRequest : BaseService, IServiceRequest<Dictionary<uint, uint>>, IAnswerOnComplete<bool>
{
	Dictionary<uint, uint> sunkCubes;

	public SaveSunkCubesRequest() : base(ServiceOperationCode.SAVE_INVENTORY)
	{
	}

	public void Inject(Dictionary<uint, uint> sunkCubes)
	{
		this.sunkCubes = sunkCubes;
	}

	public IServiceRequest SetAnswer(IServiceAnswer<bool> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		Message message = Message.Create(ServiceOperationCode.SAVE_INVENTORY.ToString());
		// Pairs go out in the dictionary's enumeration order, so {5:2, 9:1} may be sent as 5, 2,
		// 9, 1; an empty dictionary sends only the operation name.
		foreach (KeyValuePair<uint, uint> cube in sunkCubes)
		{
			message.Add(cube.Key);
			message.Add(cube.Value);
		}
		return message;
	}

	protected override void ParseData(Message message)
	{
		// The reply's fields are not read.
		Succeed(true);
	}
}
