using Svelto.IoC;
using Svelto.ServiceLayer;
using UnityEngine;

/// <summary>
/// Builds the robot of the owned bay the hangar is on into the cube grid, in place of the robot
/// there. Its cubes are laid out 16 to a row and 16 rows to a layer.
/// </summary>
internal sealed class BuildHangarRobotCommand : Svelto.Command.ICommand
{
	[Inject] internal GarageController GarageState { private get; set; }
	[Inject] internal IServiceRequestFactory ServiceRequests { private get; set; }
	[Inject] internal DamageArea CubeGrid { private get; set; }

	public void Execute()
	{
		ILoadSlotRobotRequest request = ServiceRequests.Create<ILoadSlotRobotRequest, LoadSlotRobotData>(new LoadSlotRobotData(GarageState.PurchasedSlotIndex, true));
		request.SetAnswer(new ServiceAnswer<SlotRobotData>(Build, ErrorWindow.ShowStandardErrorWindow));
		request.Execute();
	}

	void Build(SlotRobotData robot)
	{
		for (int i = CubeGrid.GetCubeCount() - 1; i >= 0; i--)
		{
			Object.Destroy(CubeGrid.GetCubeObject(Location(i)));
			CubeGrid.RemoveCubeAt(Location(i));
		}
		int index = 0;
		foreach (GarageSlotCube cube in robot.robot.GetCubeList().GetCubes())
		{
			GameObject cubeObject = new GameObject("Cube");
			cubeObject.AddComponent<CubeInstance>();
			CubeGrid.PlaceCube(Location(index++), new Cube(), cubeObject);
		}
	}

	static Byte3 Location(int index)
	{
		return new Byte3((byte)(index % 16), (byte)(index / 16 % 16), (byte)(index / 256));
	}
}
