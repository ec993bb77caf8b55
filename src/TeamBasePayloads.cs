using System.IO;
using UnityEngine;

/// <summary>
/// A team's base model: the team and the number of cubes it is built of.
/// </summary>
internal sealed class TeamBaseData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(team);
		writer.Write(cubeCount);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		team = reader.ReadInt32();
		cubeCount = reader.ReadInt32();
	}
}

/// <summary>
/// A fusion tower's model: the tower, its team and its number of cubes.
/// </summary>
internal sealed class FusionTowerData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(tower);
		writer.Write(team);
		writer.Write(cubeCount);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		tower = reader.ReadInt32();
		team = reader.ReadInt32();
		cubeCount = reader.ReadInt32();
	}
}

/// <summary>
/// The fusion tower that is rebuilt.
/// </summary>
internal sealed class FusionTowerRespawnData : AttackEvent
{
	public int tower;

	public FusionTowerRespawnData(int tower)
	{
		this.tower = tower;
	}

	public FusionTowerRespawnData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(tower);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		tower = reader.ReadInt32();
	}
}

/// <summary>
/// Cubes destroyed on a target: the target and how many cubes it lost.
/// </summary>
internal sealed class CubeDestroyData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(targetId);
		writer.Write(cubeCount);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		targetId = reader.ReadInt32();
		cubeCount = reader.ReadInt32();
	}
}

/// <summary>
/// A team base's capture state: the capture progress and the completed sections.
/// </summary>
internal sealed class TeamBaseStateData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(team);
		writer.Write(progress);
		writer.Write(section);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		team = reader.ReadInt32();
		progress = reader.ReadSingle();
		section = reader.ReadInt32();
	}
}

/// <summary>
/// A player threatening a team's base.
/// </summary>
internal sealed class PlayerThreateningBaseData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerId);
		writer.Write(team);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerId = reader.ReadInt32();
		team = reader.ReadInt32();
	}
}

/// <summary>
/// Where the core spawns.
/// </summary>
internal sealed class SpawnCoreData : AttackEvent
{
	public Vector3 position;

	public SpawnCoreData(Vector3 position)
	{
		this.position = position;
	}

	public SpawnCoreData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(position.x);
		writer.Write(position.y);
		writer.Write(position.z);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		position = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}
}

/// <summary>
/// The player who picked up the core.
/// </summary>
internal sealed class PickupCoreData : AttackEvent
{
	public int playerId;

	public PickupCoreData(int playerId)
	{
		this.playerId = playerId;
	}

	public PickupCoreData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerId);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerId = reader.ReadInt32();
	}
}

/// <summary>
/// Where the core was dropped.
/// </summary>
internal sealed class DropCoreData : AttackEvent
{
	public Vector3 position;

	public DropCoreData(Vector3 position)
	{
		this.position = position;
	}

	public DropCoreData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(position.x);
		writer.Write(position.y);
		writer.Write(position.z);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		position = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}
}

/// <summary>
/// The megabot's player.
/// </summary>
internal sealed class MegabotData : AttackEvent
{
	public int playerId;

	public MegabotData(int playerId)
	{
		this.playerId = playerId;
	}

	public MegabotData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerId);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerId = reader.ReadInt32();
	}
}

/// <summary>
/// Whether a team base's shield is up.
/// </summary>
internal sealed class ShieldStatesData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(team);
		writer.Write(active);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		team = reader.ReadInt32();
		active = reader.ReadBoolean();
	}
}
