using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A machine entering the match: its player, its id, the player name and the team.
/// </summary>
internal class MachineRegistrationData : BinaryPayload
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

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(playerId);
		writer.Write(machineId);
		writer.Write(playerName);
		writer.Write(team);
	}

	protected override void Read(BinaryReader reader)
	{
		playerId = reader.ReadInt32();
		machineId = reader.ReadInt32();
		playerName = reader.ReadString();
		team = reader.ReadInt32();
	}
}

/// <summary>
/// A machine already in the match when the client joins, registered as a new one is.
/// </summary>
internal sealed class ExistingMachineData : MachineRegistrationData
{
	public ExistingMachineData(int playerId, int machineId, string playerName, int team) : base(playerId, machineId, playerName, team)
	{
	}

	public ExistingMachineData(byte[] data) : base(data)
	{
	}
}

/// <summary>
/// The player who left the match.
/// </summary>
internal sealed class ClientUnregisteredData : BinaryPayload
{
	public int playerId;

	public ClientUnregisteredData(int playerId)
	{
		this.playerId = playerId;
	}

	public ClientUnregisteredData(byte[] data) : base(data)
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
/// A change of a machine's input.
/// </summary>
internal sealed class InputChangeData : BinaryPayload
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

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(machineId);
		writer.Write(input);
	}

	protected override void Read(BinaryReader reader)
	{
		machineId = reader.ReadInt32();
		input = reader.ReadInt32();
	}
}

/// <summary>
/// A machine's shot: the weapon and where it hit.
/// </summary>
internal sealed class FireEffectData : BinaryPayload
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

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(machineId);
		writer.Write(weaponId);
		WriteVector(writer, hitPoint);
	}

	protected override void Read(BinaryReader reader)
	{
		machineId = reader.ReadInt32();
		weaponId = reader.ReadInt32();
		hitPoint = ReadVector(reader);
	}
}

/// <summary>
/// A shot that hit nothing: the weapon, the shooter, the point it reached and the kind of target aimed at.
/// </summary>
internal sealed class FireMissData : BinaryPayload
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

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(weaponId);
		writer.Write(shooterId);
		WriteVector(writer, point);
		writer.Write(firstFlag);
		writer.Write(secondFlag);
		writer.Write(movementId);
		writer.Write((int)targetType);
	}

	protected override void Read(BinaryReader reader)
	{
		weaponId = reader.ReadInt32();
		shooterId = reader.ReadInt32();
		point = ReadVector(reader);
		firstFlag = reader.ReadBoolean();
		secondFlag = reader.ReadBoolean();
		movementId = reader.ReadInt32();
		targetType = (TargetType)reader.ReadInt32();
	}
}

/// <summary>
/// Whether a machine's rail gun is charging.
/// </summary>
internal sealed class RailGunStateData : BinaryPayload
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

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(machineId);
		writer.Write(charging);
	}

	protected override void Read(BinaryReader reader)
	{
		machineId = reader.ReadInt32();
		charging = reader.ReadBoolean();
	}
}

/// <summary>
/// Whether a machine's nano beam is firing.
/// </summary>
internal sealed class NanoBeamFireStateData : BinaryPayload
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

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(machineId);
		writer.Write(firing);
	}

	protected override void Read(BinaryReader reader)
	{
		machineId = reader.ReadInt32();
		firing = reader.ReadBoolean();
	}
}

/// <summary>
/// Nano beam hits on a target.
/// </summary>
internal sealed class NanoBeamHitsData : BinaryPayload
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

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(targetId);
		writer.Write(hits);
	}

	protected override void Read(BinaryReader reader)
	{
		targetId = reader.ReadInt32();
		hits = reader.ReadInt32();
	}
}

/// <summary>
/// A kill the server confirmed: the shooter and the destroyed machine.
/// </summary>
internal sealed class ConfirmedKillData : BinaryPayload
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

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(shooterId);
		writer.Write(machineId);
	}

	protected override void Read(BinaryReader reader)
	{
		shooterId = reader.ReadInt32();
		machineId = reader.ReadInt32();
	}
}

/// <summary>
/// The player whose radar detection or spotting was confirmed.
/// </summary>
internal sealed class RadarConfirmData : BinaryPayload
{
	public int playerId;

	public RadarConfirmData(int playerId)
	{
		this.playerId = playerId;
	}

	public RadarConfirmData(byte[] data) : base(data)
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
/// A ping a player placed on the map.
/// </summary>
internal sealed class MapPingData : BinaryPayload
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

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(playerId);
		WriteVector(writer, position);
	}

	protected override void Read(BinaryReader reader)
	{
		playerId = reader.ReadInt32();
		position = ReadVector(reader);
	}
}

/// <summary>
/// The points awarded for destroying heal cubes.
/// </summary>
internal sealed class DestroyHealCubesData : BinaryPayload
{
	public int points;

	public DestroyHealCubesData(int points)
	{
		this.points = points;
	}

	public DestroyHealCubesData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(points);
	}

	protected override void Read(BinaryReader reader)
	{
		points = reader.ReadInt32();
	}
}

/// <summary>
/// The reward for healing: the healed target, its kind and the damage entries healed.
/// </summary>
internal sealed class HealSelfResponseData : BinaryPayload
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

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(targetId);
		writer.Write(messages.Count);
		writer.Write((int)targetKind);
	}

	protected override void Read(BinaryReader reader)
	{
		targetId = reader.ReadInt32();
		for (int count = reader.ReadInt32(); count > 0; count--)
		{
			messages.Add(new DamageMessage());
		}
		targetKind = (TargetType)reader.ReadInt32();
	}
}
