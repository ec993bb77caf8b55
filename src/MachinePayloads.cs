using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A machine entering the match: its player, its id, the player name and the team.
/// </summary>
internal sealed class MachineRegistrationData : AttackEvent
{
	public int playerId;
	public int machineId;
	public string playerName;
	public int team;

	public MachineRegistrationData(int playerId, int machineId, string playerName, int team)
	{
		this.playerId = playerId;
		this.machineId = machineId;
		this.playerName = playerName;
		this.team = team;
	}

	public MachineRegistrationData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerId);
		writer.Write(machineId);
		writer.Write(playerName);
		writer.Write(team);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerId = reader.ReadInt32();
		machineId = reader.ReadInt32();
		playerName = reader.ReadString();
		team = reader.ReadInt32();
	}
}

/// <summary>
/// A machine already in the match when the client joins: its player, its id, the player name and the team.
/// </summary>
internal sealed class ExistingMachineData : AttackEvent
{
	public int playerId;
	public int machineId;
	public string playerName;
	public int team;

	public ExistingMachineData(int playerId, int machineId, string playerName, int team)
	{
		this.playerId = playerId;
		this.machineId = machineId;
		this.playerName = playerName;
		this.team = team;
	}

	public ExistingMachineData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerId);
		writer.Write(machineId);
		writer.Write(playerName);
		writer.Write(team);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerId = reader.ReadInt32();
		machineId = reader.ReadInt32();
		playerName = reader.ReadString();
		team = reader.ReadInt32();
	}
}

/// <summary>
/// The player who left the match.
/// </summary>
internal sealed class ClientUnregisteredData : AttackEvent
{
	public int playerId;

	public ClientUnregisteredData(int playerId)
	{
		this.playerId = playerId;
	}

	public ClientUnregisteredData(byte[] data) : base(data)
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
/// A change of a machine's input.
/// </summary>
internal sealed class InputChangeData : AttackEvent
{
	public int machineId;
	public int input;

	public InputChangeData(int machineId, int input)
	{
		this.machineId = machineId;
		this.input = input;
	}

	public InputChangeData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(machineId);
		writer.Write(input);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		machineId = reader.ReadInt32();
		input = reader.ReadInt32();
	}
}

/// <summary>
/// A machine's shot: the weapon and where it hit.
/// </summary>
internal sealed class FireEffectData : AttackEvent
{
	public int machineId;
	public int weaponId;
	public Vector3 hitPoint;

	public FireEffectData(int machineId, int weaponId, Vector3 hitPoint)
	{
		this.machineId = machineId;
		this.weaponId = weaponId;
		this.hitPoint = hitPoint;
	}

	public FireEffectData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(machineId);
		writer.Write(weaponId);
		writer.Write(hitPoint.x);
		writer.Write(hitPoint.y);
		writer.Write(hitPoint.z);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		machineId = reader.ReadInt32();
		weaponId = reader.ReadInt32();
		hitPoint = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}
}

/// <summary>
/// A shot that hit nothing: the weapon, the shooter, the point it reached and the kind of target aimed at.
/// </summary>
internal sealed class FireMissData : AttackEvent
{
	public int weaponId;
	public int shooterId;
	public Vector3 point;
	public bool firstFlag;
	public bool secondFlag;
	public int movementId;
	public TargetType targetType;

	public FireMissData(int weaponId, int shooterId, Vector3 point, bool firstFlag, bool secondFlag, int movementId, TargetType targetType)
	{
		this.weaponId = weaponId;
		this.shooterId = shooterId;
		this.point = point;
		this.firstFlag = firstFlag;
		this.secondFlag = secondFlag;
		this.movementId = movementId;
		this.targetType = targetType;
	}

	public FireMissData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(weaponId);
		writer.Write(shooterId);
		writer.Write(point.x);
		writer.Write(point.y);
		writer.Write(point.z);
		writer.Write(firstFlag);
		writer.Write(secondFlag);
		writer.Write(movementId);
		writer.Write((int)targetType);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		weaponId = reader.ReadInt32();
		shooterId = reader.ReadInt32();
		point = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		firstFlag = reader.ReadBoolean();
		secondFlag = reader.ReadBoolean();
		movementId = reader.ReadInt32();
		targetType = (TargetType)reader.ReadInt32();
	}
}

/// <summary>
/// Whether a machine's rail gun is charging.
/// </summary>
internal sealed class RailGunStateData : AttackEvent
{
	public int machineId;
	public bool charging;

	public RailGunStateData(int machineId, bool charging)
	{
		this.machineId = machineId;
		this.charging = charging;
	}

	public RailGunStateData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(machineId);
		writer.Write(charging);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		machineId = reader.ReadInt32();
		charging = reader.ReadBoolean();
	}
}

/// <summary>
/// Whether a machine's nano beam is firing.
/// </summary>
internal sealed class NanoBeamFireStateData : AttackEvent
{
	public int machineId;
	public bool firing;

	public NanoBeamFireStateData(int machineId, bool firing)
	{
		this.machineId = machineId;
		this.firing = firing;
	}

	public NanoBeamFireStateData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(machineId);
		writer.Write(firing);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		machineId = reader.ReadInt32();
		firing = reader.ReadBoolean();
	}
}

/// <summary>
/// Nano beam hits on a target.
/// </summary>
internal sealed class NanoBeamHitsData : AttackEvent
{
	public int targetId;
	public int hits;

	public NanoBeamHitsData(int targetId, int hits)
	{
		this.targetId = targetId;
		this.hits = hits;
	}

	public NanoBeamHitsData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(targetId);
		writer.Write(hits);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		targetId = reader.ReadInt32();
		hits = reader.ReadInt32();
	}
}

/// <summary>
/// A kill the server confirmed: the shooter and the destroyed machine.
/// </summary>
internal sealed class ConfirmedKillData : AttackEvent
{
	public int shooterId;
	public int machineId;

	public ConfirmedKillData(int shooterId, int machineId)
	{
		this.shooterId = shooterId;
		this.machineId = machineId;
	}

	public ConfirmedKillData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(shooterId);
		writer.Write(machineId);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		shooterId = reader.ReadInt32();
		machineId = reader.ReadInt32();
	}
}

/// <summary>
/// The player whose radar detection or spotting was confirmed.
/// </summary>
internal sealed class RadarConfirmData : AttackEvent
{
	public int playerId;

	public RadarConfirmData(int playerId)
	{
		this.playerId = playerId;
	}

	public RadarConfirmData(byte[] data) : base(data)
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
/// A ping a player placed on the map.
/// </summary>
internal sealed class MapPingData : AttackEvent
{
	public int playerId;
	public Vector3 position;

	public MapPingData(int playerId, Vector3 position)
	{
		this.playerId = playerId;
		this.position = position;
	}

	public MapPingData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerId);
		writer.Write(position.x);
		writer.Write(position.y);
		writer.Write(position.z);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerId = reader.ReadInt32();
		position = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}
}

/// <summary>
/// The points awarded for destroying heal cubes.
/// </summary>
internal sealed class DestroyHealCubesData : AttackEvent
{
	public int points;

	public DestroyHealCubesData(int points)
	{
		this.points = points;
	}

	public DestroyHealCubesData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(points);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		points = reader.ReadInt32();
	}
}

/// <summary>
/// The reward for healing: the healed target, its kind and the damage entries healed.
/// </summary>
internal sealed class HealSelfResponseData : AttackEvent
{
	public int targetId;
	public List<DamageMessage> messages = new List<DamageMessage>();
	public TargetType targetKind;

	public HealSelfResponseData(int targetId, List<DamageMessage> messages, TargetType targetKind)
	{
		this.targetId = targetId;
		this.messages = messages;
		this.targetKind = targetKind;
	}

	public HealSelfResponseData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(targetId);
		writer.Write(messages.Count);
		writer.Write((int)targetKind);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		targetId = reader.ReadInt32();
		for (int count = reader.ReadInt32(); count > 0; count--)
		{
			messages.Add(new DamageMessage());
		}
		targetKind = (TargetType)reader.ReadInt32();
	}
}
