/*
 * Asks the server for one bay's machine, sending the bay number and the with-cubes flag, and
 * rebuilds a SlotRobotData from the reply. Inject must run before sending, because SetupMessage
 * reads the injected slot.
 */
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the robot in a bay. The reply carries the bay, then each of its cubes' ids.
/// </summary>
internal sealed class LoadSlotRobotRequest : BaseService, ILoadSlotRobotRequest
{
	LoadSlotRobotData slot;

	public LoadSlotRobotRequest() : base(ServiceOperationCode.LOAD_MACHINE)
	{
	}

	public void Inject(LoadSlotRobotData slot)
	{
		this.slot = slot;
	}

	public IServiceRequest SetAnswer(IServiceAnswer<SlotRobotData> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.LOAD_MACHINE.ToString(), slot.slot, slot.withCubes);
	}

	protected override void ParseData(Message message)
	{
		SlotRobotData robot = new SlotRobotData();
		robot.slot = message.GetUInt(0u);
		GarageSlotCubeList cubes = new GarageSlotCubeList();
		// Index 0 holds the bay, so cube ids start at 1; a reply of count 1 gives a robot with no
		// cubes.
		for (uint i = 1u; i < message.Count; i++)
		{
			cubes.Add(new GarageSlotCube(message.GetUInt(i)));
		}
		robot.robot = new GarageSlotRobot(cubes);
		Succeed(robot);
	}
}
