using System.Collections.Generic;

/// <summary>
/// One owned garage bay: its robot's name, tier, cube count, ranking and the cubes in it.
/// </summary>
public class GarageSlotDependency
{
	public uint slotId;
	public string name;
	public uint robotTier;
	public uint numberCubes;
	public bool canBeRewarded;
	public Dictionary<uint, uint> sunkCubes = new Dictionary<uint, uint>();
	public bool hasMegaSeat;
	public float robotRanking;
	public RobotClass roboClass;

	public GarageSlotDependency(uint slotId)
	{
		this.slotId = slotId;
	}
}
