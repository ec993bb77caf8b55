using System.Collections.Generic;
using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Builds a team's base from its model.
/// </summary>
internal sealed class TeamBaseCommand : CommandBase
{
	private TeamBaseData teamBase;

	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public CoreRegistry Teams { private get; set; }

	[Inject]
	public ScoreCalculator Owners { private get; set; }

	[Inject]
	public TransformProvider Transforms { private get; set; }

	public ICommand Chain<T>(T data)
	{
		teamBase = data as TeamBaseData;
		return this;
	}

	public void Execute()
	{
		State.teamBases[teamBase.team] = teamBase;
		// A team's base is known by the team's number.
		Teams.RegisterTarget(TargetType.TeamBase, teamBase.team, teamBase.team);
		Owners.AddMachine(TargetType.TeamBase, teamBase.team, teamBase.team);
		Transforms.RegisterTarget(TargetType.TeamBase, teamBase.team, new UnityEngine.GameObject("TeamBase").transform);
	}
}

/// <summary>
/// Builds a fusion tower from its model.
/// </summary>
internal sealed class FusionTowerCommand : CommandBase
{
	private FusionTowerData tower;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		tower = data as FusionTowerData;
		return this;
	}

	public void Execute()
	{
		State.fusionTowers[tower.tower] = tower;
	}
}

/// <summary>
/// Removes destroyed cubes from a team base.
/// </summary>
internal sealed class DestroyBaseCubeCommand : CommandBase
{
	private CubeDestroyData destroyed;

	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public TargetEvents Health { private get; set; }

	public ICommand Chain<T>(T data)
	{
		destroyed = data as CubeDestroyData;
		return this;
	}

	public void Execute()
	{
		State.AddDestroyedCubes(TargetType.TeamBase, destroyed.targetId, destroyed.cubeCount);
		Health.ChangeTargetHealth(TargetType.TeamBase, destroyed.targetId, -destroyed.cubeCount);
	}
}

/// <summary>
/// Removes destroyed cubes from a fusion tower.
/// </summary>
internal sealed class DestroyTowerCubeCommand : CommandBase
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
		State.AddDestroyedCubes(TargetType.FusionTower, destroyed.targetId, destroyed.cubeCount);
	}
}

/// <summary>
/// Rebuilds a fusion tower whole.
/// </summary>
internal sealed class FusionTowerRespawnCommand : CommandBase
{
	private FusionTowerRespawnData respawn;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		respawn = data as FusionTowerRespawnData;
		return this;
	}

	public void Execute()
	{
		State.destroyedCubes.Remove(new KeyValuePair<TargetType, int>(TargetType.FusionTower, respawn.tower));
	}
}

/// <summary>
/// Warns that the team's base is low on health.
/// </summary>
internal sealed class TeamBaseLowHealthCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.baseLowHealth = true;
	}
}

/// <summary>
/// Sets a team base's capture state.
/// </summary>
internal sealed class TeamBaseStateCommand : CommandBase
{
	private TeamBaseStateData baseState;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		baseState = data as TeamBaseStateData;
		return this;
	}

	public void Execute()
	{
		State.baseStates[baseState.team] = baseState;
	}
}

/// <summary>
/// A team base is being captured.
/// </summary>
internal sealed class TeamBaseCaptureStartCommand : CommandBase
{
	private TeamBaseStateData baseState;

	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public EntityEvents Objectives { private get; set; }

	public ICommand Chain<T>(T data)
	{
		baseState = data as TeamBaseStateData;
		return this;
	}

	public void Execute()
	{
		State.baseStates[baseState.team] = baseState;
		State.capturing[baseState.team] = true;
		Objectives.CaptureStarted(baseState.team);
	}
}

/// <summary>
/// A team base's capture is undone.
/// </summary>
internal sealed class TeamBaseCaptureResetCommand : CommandBase
{
	private TeamBaseStateData baseState;

	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public EntityEvents Objectives { private get; set; }

	public ICommand Chain<T>(T data)
	{
		baseState = data as TeamBaseStateData;
		return this;
	}

	public void Execute()
	{
		State.baseStates[baseState.team] = baseState;
		State.capturing[baseState.team] = false;
		Objectives.CaptureEnded(baseState.team, false);
	}
}

/// <summary>
/// A team base's capture has stopped.
/// </summary>
internal sealed class TeamBaseCaptureStopCommand : CommandBase
{
	private TeamBaseStateData baseState;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		baseState = data as TeamBaseStateData;
		return this;
	}

	public void Execute()
	{
		State.baseStates[baseState.team] = baseState;
		State.capturing[baseState.team] = false;
	}
}

/// <summary>
/// A section of a team base is captured.
/// </summary>
internal sealed class TeamBaseSectionCompleteCommand : CommandBase
{
	private TeamBaseStateData baseState;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		baseState = data as TeamBaseStateData;
		return this;
	}

	public void Execute()
	{
		State.baseStates[baseState.team] = baseState;
	}
}

/// <summary>
/// The last section of a team base is captured.
/// </summary>
internal sealed class TeamBaseFinalSectionCompleteCommand : CommandBase
{
	private TeamBaseStateData baseState;

	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public EntityEvents Objectives { private get; set; }

	public ICommand Chain<T>(T data)
	{
		baseState = data as TeamBaseStateData;
		return this;
	}

	public void Execute()
	{
		State.baseStates[baseState.team] = baseState;
		Objectives.CaptureEnded(baseState.team, true);
	}
}

/// <summary>
/// Sets a team base's capture state when the match starts.
/// </summary>
internal sealed class TeamBaseInitialiseCommand : CommandBase
{
	private TeamBaseStateData baseState;

	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public TargetEvents Health { private get; set; }

	public ICommand Chain<T>(T data)
	{
		baseState = data as TeamBaseStateData;
		return this;
	}

	public void Execute()
	{
		State.baseStates[baseState.team] = baseState;
		State.capturing[baseState.team] = false;
		// The base's health starts at its cube count.
		Health.SetTargetHealth(new TargetLockData(baseState.team, baseState.team, false, TargetType.TeamBase, null, null), State.teamBases[baseState.team].cubeCount);
	}
}
