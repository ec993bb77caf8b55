using Svelto.Command;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Registers a machine that was in the match before the client joined.
/// </summary>
internal sealed class RegisterExistingMachineCommand : PayloadCommand<ExistingMachineData>
{
	[Inject]
	public CommandFactory Factory { private get; set; }

	public override void Execute()
	{
		Factory.CreateCommand<RegisterNewMachineCommand>().Chain<MachineRegistrationData>(new MachineRegistrationData(payload.playerId, payload.machineId, payload.playerName, payload.team)).Execute();
	}
}

/// <summary>
/// Registers the local player's spawned machine.
/// </summary>
internal sealed class MachineSpawnedLocalCommand : PayloadCommand<MachineRegistrationData>
{
	[Inject]
	public CommandFactory Factory { private get; set; }

	public override void Execute()
	{
		Factory.CreateCommand<RegisterNewMachineCommand>().Chain<MachineRegistrationData>(payload).Execute();
	}
}

/// <summary>
/// Removes a player who left the match.
/// </summary>
internal sealed class ClientUnregisteredCommand : PayloadCommand<ClientUnregisteredData>
{
	[Inject]
	public CommandFactory Factory { private get; set; }

	public override void Execute()
	{
		Factory.CreateCommand<RemovePlayerCommand>(payload.playerId).Execute();
	}
}

/// <summary>
/// Takes a player's machine out of the world.
/// </summary>
internal sealed class ClientExitWorldCommand : PayloadCommand<RoomConnectedPayload>
{
	[Inject]
	public TargetQuery Targets { private get; set; }

	public override void Execute()
	{
		Targets.RemoveTarget(TargetType.Player, payload.playerId);
	}
}

/// <summary>
/// Explodes the machine whose kill the server confirmed.
/// </summary>
internal sealed class ConfirmedKillCommand : PayloadCommand<ConfirmedKillData>
{
	[Inject]
	public CommandFactory Factory { private get; set; }

	[Inject]
	public DamageEventSource Damage { private get; set; }

	[Inject]
	public PlayerLifeEvents Lives { private get; set; }

	[Inject]
	public ScoreCalculator Owners { private get; set; }

	public override void Execute()
	{
		int playerId = Owners.GetOwner(TargetType.Player, payload.machineId);
		Damage.TargetKilled(payload.shooterId, playerId);
		Lives.PlayerDied(playerId);
		Factory.CreateCommand<ExplodeRobotCommand>(playerId).Execute();
	}
}

/// <summary>
/// Applies a change of a remote machine's input.
/// </summary>
internal sealed class ServerInputChangeCommand : PayloadCommand<InputChangeData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.machineInputs[payload.machineId] = payload.input;
	}
}

/// <summary>
/// Removes destroyed cubes from a machine.
/// </summary>
internal sealed class DestroyCubeCommand : PayloadCommand<CubeDestroyData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.AddDestroyedCubes(TargetType.Player, payload.targetId, payload.cubeCount);
	}
}

/// <summary>
/// Shows a remote machine's shot where it hit.
/// </summary>
internal sealed class FireWeaponEffectCommand : PayloadCommand<FireEffectData>
{
	[Inject]
	public ExplosionEffectService Effects { private get; set; }

	public override void Execute()
	{
		Effects.StartExplosion(payload.hitPoint);
	}
}

/// <summary>
/// Shows where a remote machine's missed shot ended.
/// </summary>
internal sealed class FireMissCommand : PayloadCommand<FireMissData>
{
	[Inject]
	public ExplosionEffectService Effects { private get; set; }

	public override void Execute()
	{
		Effects.StartExplosion(payload.point);
	}
}

/// <summary>
/// Shows whether a remote machine's rail gun is charging.
/// </summary>
internal sealed class RailGunStateCommand : PayloadCommand<RailGunStateData>
{
	[Inject]
	public MachineEffectsService Effects { private get; set; }

	public override void Execute()
	{
		Effects.RegisterTarget(TargetType.Player, payload.machineId, payload.charging);
	}
}

/// <summary>
/// Shows whether a remote machine's nano beam is firing.
/// </summary>
internal sealed class NanoBeamFireStateCommand : PayloadCommand<NanoBeamFireStateData>
{
	[Inject]
	public MachineEffectsService Effects { private get; set; }

	public override void Execute()
	{
		Effects.RegisterTarget(TargetType.Player, payload.machineId, payload.firing);
	}
}

/// <summary>
/// Applies nano beam hits to a machine.
/// </summary>
internal sealed class NanoBeamHitsCommand : PayloadCommand<NanoBeamHitsData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.AddDestroyedCubes(TargetType.Player, payload.targetId, payload.hits);
	}
}

/// <summary>
/// Applies nano beam hits to a team base.
/// </summary>
internal sealed class NanoBeamBaseHitsCommand : PayloadCommand<NanoBeamHitsData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.AddDestroyedCubes(TargetType.TeamBase, payload.targetId, payload.hits);
	}
}

/// <summary>
/// Applies nano beam hits to a fusion tower.
/// </summary>
internal sealed class NanoBeamTowerHitsCommand : PayloadCommand<NanoBeamHitsData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.AddDestroyedCubes(TargetType.FusionTower, payload.targetId, payload.hits);
	}
}
