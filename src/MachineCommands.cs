using Svelto.Command;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Registers a machine that was in the match before the client joined.
/// </summary>
internal sealed class RegisterExistingMachineCommand : CommandBase
{
	private ExistingMachineData machine;

	[Inject]
	public CommandFactory Factory { private get; set; }

	public ICommand Chain<T>(T data)
	{
		machine = data as ExistingMachineData;
		return this;
	}

	public void Execute()
	{
		Factory.CreateCommand<RegisterNewMachineCommand>().Chain<MachineRegistrationData>(new MachineRegistrationData(machine.playerId, machine.machineId, machine.playerName, machine.team)).Execute();
	}
}

/// <summary>
/// Registers the local player's spawned machine.
/// </summary>
internal sealed class MachineSpawnedLocalCommand : CommandBase
{
	private MachineRegistrationData machine;

	[Inject]
	public CommandFactory Factory { private get; set; }

	public ICommand Chain<T>(T data)
	{
		machine = data as MachineRegistrationData;
		return this;
	}

	public void Execute()
	{
		Factory.CreateCommand<RegisterNewMachineCommand>().Chain<MachineRegistrationData>(machine).Execute();
	}
}

/// <summary>
/// Removes a player who left the match.
/// </summary>
internal sealed class ClientUnregisteredCommand : CommandBase
{
	private ClientUnregisteredData client;

	[Inject]
	public CommandFactory Factory { private get; set; }

	public ICommand Chain<T>(T data)
	{
		client = data as ClientUnregisteredData;
		return this;
	}

	public void Execute()
	{
		Factory.CreateCommand<RemovePlayerCommand>(client.playerId).Execute();
	}
}

/// <summary>
/// Takes a player's machine out of the world.
/// </summary>
internal sealed class ClientExitWorldCommand : CommandBase
{
	private RoomConnectedPayload client;

	[Inject]
	public TargetQuery Targets { private get; set; }

	public ICommand Chain<T>(T data)
	{
		client = data as RoomConnectedPayload;
		return this;
	}

	public void Execute()
	{
		Targets.RemoveTarget(TargetType.Player, client.playerId);
	}
}

/// <summary>
/// Explodes the machine whose kill the server confirmed.
/// </summary>
internal sealed class ConfirmedKillCommand : CommandBase
{
	private ConfirmedKillData kill;

	[Inject]
	public CommandFactory Factory { private get; set; }

	[Inject]
	public DamageEventSource Damage { private get; set; }

	[Inject]
	public PlayerLifeEvents Lives { private get; set; }

	[Inject]
	public ScoreCalculator Owners { private get; set; }

	public ICommand Chain<T>(T data)
	{
		kill = data as ConfirmedKillData;
		return this;
	}

	public void Execute()
	{
		Damage.TargetKilled(kill.shooterId, kill.machineId);
		Lives.PlayerDied(Owners.xiv(TargetType.Player, kill.machineId));
		Factory.CreateCommand<ExplodeRobotCommand>(kill.machineId).Execute();
	}
}

/// <summary>
/// Applies a change of a remote machine's input.
/// </summary>
internal sealed class ServerInputChangeCommand : CommandBase
{
	private InputChangeData change;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		change = data as InputChangeData;
		return this;
	}

	public void Execute()
	{
		State.machineInputs[change.machineId] = change.input;
	}
}

/// <summary>
/// Removes destroyed cubes from a machine.
/// </summary>
internal sealed class DestroyCubeCommand : CommandBase
{
	private CubeDestroyData destroyed;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		destroyed = data as CubeDestroyData;
		return this;
	}

	public void Execute()
	{
		State.AddDestroyedCubes(TargetType.Player, destroyed.targetId, destroyed.cubeCount);
	}
}

/// <summary>
/// Shows a remote machine's shot where it hit.
/// </summary>
internal sealed class FireWeaponEffectCommand : CommandBase
{
	private FireEffectData shot;

	[Inject]
	public ExplosionEffectService Effects { private get; set; }

	public ICommand Chain<T>(T data)
	{
		shot = data as FireEffectData;
		return this;
	}

	public void Execute()
	{
		Effects.fna(shot.hitPoint);
	}
}

/// <summary>
/// Shows where a remote machine's missed shot ended.
/// </summary>
internal sealed class FireMissCommand : CommandBase
{
	private FireMissData miss;

	[Inject]
	public ExplosionEffectService Effects { private get; set; }

	public ICommand Chain<T>(T data)
	{
		miss = data as FireMissData;
		return this;
	}

	public void Execute()
	{
		Effects.fna(miss.point);
	}
}

/// <summary>
/// Shows whether a remote machine's rail gun is charging.
/// </summary>
internal sealed class RailGunStateCommand : CommandBase
{
	private RailGunStateData railGun;

	[Inject]
	public MachineEffectsService Effects { private get; set; }

	public ICommand Chain<T>(T data)
	{
		railGun = data as RailGunStateData;
		return this;
	}

	public void Execute()
	{
		Effects.RegisterTarget(TargetType.Player, railGun.machineId, railGun.charging);
	}
}

/// <summary>
/// Shows whether a remote machine's nano beam is firing.
/// </summary>
internal sealed class NanoBeamFireStateCommand : CommandBase
{
	private NanoBeamFireStateData beam;

	[Inject]
	public MachineEffectsService Effects { private get; set; }

	public ICommand Chain<T>(T data)
	{
		beam = data as NanoBeamFireStateData;
		return this;
	}

	public void Execute()
	{
		Effects.RegisterTarget(TargetType.Player, beam.machineId, beam.firing);
	}
}

/// <summary>
/// Applies nano beam hits to a machine.
/// </summary>
internal sealed class NanoBeamHitsCommand : CommandBase
{
	private NanoBeamHitsData hits;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		hits = data as NanoBeamHitsData;
		return this;
	}

	public void Execute()
	{
		State.AddDestroyedCubes(TargetType.Player, hits.targetId, hits.hits);
	}
}

/// <summary>
/// Applies nano beam hits to a team base.
/// </summary>
internal sealed class NanoBeamBaseHitsCommand : CommandBase
{
	private NanoBeamHitsData hits;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		hits = data as NanoBeamHitsData;
		return this;
	}

	public void Execute()
	{
		State.AddDestroyedCubes(TargetType.TeamBase, hits.targetId, hits.hits);
	}
}

/// <summary>
/// Applies nano beam hits to a fusion tower.
/// </summary>
internal sealed class NanoBeamTowerHitsCommand : CommandBase
{
	private NanoBeamHitsData hits;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		hits = data as NanoBeamHitsData;
		return this;
	}

	public void Execute()
	{
		State.AddDestroyedCubes(TargetType.FusionTower, hits.targetId, hits.hits);
	}
}
