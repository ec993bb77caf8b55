using System.Collections.Generic;

/// <summary>
/// Which player owns each machine.
/// </summary>
internal sealed class ScoreCalculator
{
	private Dictionary<KeyValuePair<TargetType, int>, int> owners = new Dictionary<KeyValuePair<TargetType, int>, int>();

	public void AddMachine(TargetType type, int playerId, int machineId)
	{
		owners[new KeyValuePair<TargetType, int>(type, machineId)] = playerId;
	}

	/// <summary>
	/// The player who owns the machine.
	/// </summary>
	public int GetOwner(TargetType type, int machineId)
	{
		return owners[new KeyValuePair<TargetType, int>(type, machineId)];
	}

	/// <summary>
	/// The player's machine.
	/// </summary>
	public int xiv(TargetType type, int playerId)
	{
		return GetMachineId(type, playerId);
	}

	public IList<int> GetMachines(TargetType type, int playerId)
	{
		List<int> machines = new List<int>();
		foreach (KeyValuePair<KeyValuePair<TargetType, int>, int> owner in owners)
		{
			if (owner.Key.Key == type && owner.Value == playerId)
			{
				machines.Add(owner.Key.Value);
			}
		}
		return machines;
	}

	public void RemoveOwner(TargetType type, int playerId)
	{
		foreach (int machineId in GetMachines(type, playerId))
		{
			owners.Remove(new KeyValuePair<TargetType, int>(type, machineId));
		}
	}

	/// <summary>
	/// The owner's first machine.
	/// </summary>
	public int GetMachineId(TargetType type, int playerId)
	{
		return GetMachines(type, playerId)[0];
	}

	/// <summary>
	/// How many machines of the kind are in the match.
	/// </summary>
	public int GetTeamPopTarget(TargetType type)
	{
		int count = 0;
		foreach (KeyValuePair<TargetType, int> machine in owners.Keys)
		{
			if (machine.Key == type)
				count++;
		}
		return count;
	}

	[Svelto.IoC.Inject]
	internal CoreRegistry Teams { private get; set; }

	/// <summary>
	/// The team of the machine's owner.
	/// </summary>
	public int GetOwnerTeam(TargetType type, int machineId)
	{
		return Teams.GetIndexFromID(type, GetOwner(type, machineId));
	}
}
