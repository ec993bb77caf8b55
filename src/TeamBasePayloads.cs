using System.IO;
using UnityEngine;

/// <summary>
/// A team's base model: the team and the number of cubes it is built of.
/// </summary>
internal sealed class TeamBaseData : BinaryPayload
{
	public int team;
	public int cubeCount;

	public TeamBaseData(int team, int cubeCount)
	{
		this.team = team;
		this.cubeCount = cubeCount;
	}

	public TeamBaseData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(team);
		writer.Write(cubeCount);
	}

	protected override void Read(BinaryReader reader)
	{
		team = reader.ReadInt32();
		cubeCount = reader.ReadInt32();
	}
}

/// <summary>
/// A fusion tower's model: the tower, its team and its number of cubes.
/// </summary>
internal sealed class FusionTowerData : BinaryPayload
{
	public int tower;
	public int team;
	public int cubeCount;

	public FusionTowerData(int tower, int team, int cubeCount)
	{
		this.tower = tower;
		this.team = team;
		this.cubeCount = cubeCount;
	}

	public FusionTowerData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(tower);
		writer.Write(team);
		writer.Write(cubeCount);
	}

	protected override void Read(BinaryReader reader)
	{
		tower = reader.ReadInt32();
		team = reader.ReadInt32();
		cubeCount = reader.ReadInt32();
	}
}

/// <summary>
/// The fusion tower that is rebuilt.
/// </summary>
internal sealed class FusionTowerRespawnData : BinaryPayload
{
	public int tower;

	public FusionTowerRespawnData(int tower)
	{
		this.tower = tower;
	}

	public FusionTowerRespawnData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(tower);
	}

	protected override void Read(BinaryReader reader)
	{
		tower = reader.ReadInt32();
	}
}

/// <summary>
/// Cubes destroyed on a target: the target and how many cubes it lost.
/// </summary>
internal sealed class CubeDestroyData : BinaryPayload
{
	public int targetId;
	public int cubeCount;

	public CubeDestroyData(int targetId, int cubeCount)
	{
		this.targetId = targetId;
		this.cubeCount = cubeCount;
	}

	public CubeDestroyData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(targetId);
		writer.Write(cubeCount);
	}

	protected override void Read(BinaryReader reader)
	{
		targetId = reader.ReadInt32();
		cubeCount = reader.ReadInt32();
	}
}

/// <summary>
/// A team base's capture state: the capture progress and the completed sections.
/// </summary>
internal sealed class TeamBaseStateData : BinaryPayload
{
	public int team;
	public float progress;
	public int section;

	public TeamBaseStateData(int team, float progress, int section)
	{
		this.team = team;
		this.progress = progress;
		this.section = section;
	}

	public TeamBaseStateData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(team);
		writer.Write(progress);
		writer.Write(section);
	}

	protected override void Read(BinaryReader reader)
	{
		team = reader.ReadInt32();
		progress = reader.ReadSingle();
		section = reader.ReadInt32();
	}
}

/// <summary>
/// A player threatening a team's base.
/// </summary>
internal sealed class PlayerThreateningBaseData : BinaryPayload
{
	public int playerId;
	public int team;

	public PlayerThreateningBaseData(int playerId, int team)
	{
		this.playerId = playerId;
		this.team = team;
	}

	public PlayerThreateningBaseData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(playerId);
		writer.Write(team);
	}

	protected override void Read(BinaryReader reader)
	{
		playerId = reader.ReadInt32();
		team = reader.ReadInt32();
	}
}

/// <summary>
/// Where the core spawns.
/// </summary>
internal sealed class SpawnCoreData : BinaryPayload
{
	public Vector3 position;

	public SpawnCoreData(Vector3 position)
	{
		this.position = position;
	}

	public SpawnCoreData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		WriteVector(writer, position);
	}

	protected override void Read(BinaryReader reader)
	{
		position = ReadVector(reader);
	}
}

/// <summary>
/// The player who picked up the core.
/// </summary>
internal sealed class PickupCoreData : BinaryPayload
{
	public int playerId;

	public PickupCoreData(int playerId)
	{
		this.playerId = playerId;
	}

	public PickupCoreData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(playerId);
	}

	protected override void Read(BinaryReader reader)
	{
		playerId = reader.ReadInt32();
	}
}

/// <summary>
/// Where the core was dropped.
/// </summary>
internal sealed class DropCoreData : BinaryPayload
{
	public Vector3 position;

	public DropCoreData(Vector3 position)
	{
		this.position = position;
	}

	public DropCoreData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		WriteVector(writer, position);
	}

	protected override void Read(BinaryReader reader)
	{
		position = ReadVector(reader);
	}
}

/// <summary>
/// The megabot's player.
/// </summary>
internal sealed class MegabotData : BinaryPayload
{
	public int playerId;

	public MegabotData(int playerId)
	{
		this.playerId = playerId;
	}

	public MegabotData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(playerId);
	}

	protected override void Read(BinaryReader reader)
	{
		playerId = reader.ReadInt32();
	}
}

/// <summary>
/// Whether a team base's shield is up.
/// </summary>
internal sealed class ShieldStatesData : BinaryPayload
{
	public int team;
	public bool active;

	public ShieldStatesData(int team, bool active)
	{
		this.team = team;
		this.active = active;
	}

	public ShieldStatesData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(team);
		writer.Write(active);
	}

	protected override void Read(BinaryReader reader)
	{
		team = reader.ReadInt32();
		active = reader.ReadBoolean();
	}
}
