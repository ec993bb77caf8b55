using System.Collections.Generic;
using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Builds a team's base from its model.
/// </summary>
internal sealed class TeamBaseCommand : PayloadCommand<TeamBaseData>
{
	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public CoreRegistry Teams { private get; set; }

	[Inject]
	public ScoreCalculator Owners { private get; set; }

	[Inject]
	public TransformProvider Transforms { private get; set; }

	public override void Execute()
	{
		State.teamBases[payload.team] = payload;
		// A team's base is known by the team's number.
		Teams.RegisterTarget(TargetType.TeamBase, payload.team, payload.team);
		Owners.AddMachine(TargetType.TeamBase, payload.team, payload.team);
		Transforms.RegisterTarget(TargetType.TeamBase, payload.team, new UnityEngine.GameObject("TeamBase").transform);
	}
}

/// <summary>
/// Builds a fusion tower from its model.
/// </summary>
internal sealed class FusionTowerCommand : PayloadCommand<FusionTowerData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.fusionTowers[payload.tower] = payload;
	}
}

/// <summary>
/// Removes destroyed cubes from a team base.
/// </summary>
internal sealed class DestroyBaseCubeCommand : PayloadCommand<CubeDestroyData>
{
	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public TargetEvents Health { private get; set; }

	public override void Execute()
	{
		State.AddDestroyedCubes(TargetType.TeamBase, payload.targetId, payload.cubeCount);
		Health.ChangeTargetHealth(TargetType.TeamBase, payload.targetId, -payload.cubeCount);
	}
}

/// <summary>
/// Removes destroyed cubes from a fusion tower.
/// </summary>
internal sealed class DestroyTowerCubeCommand : PayloadCommand<CubeDestroyData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.AddDestroyedCubes(TargetType.FusionTower, payload.targetId, payload.cubeCount);
	}
}

/// <summary>
/// Rebuilds a fusion tower whole.
/// </summary>
internal sealed class FusionTowerRespawnCommand : PayloadCommand<FusionTowerRespawnData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.destroyedCubes.Remove(new KeyValuePair<TargetType, int>(TargetType.FusionTower, payload.tower));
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
internal class TeamBaseStateCommand : PayloadCommand<TeamBaseStateData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.baseStates[payload.team] = payload;
	}
}

/// <summary>
/// A team base is being captured.
/// </summary>
internal sealed class TeamBaseCaptureStartCommand : PayloadCommand<TeamBaseStateData>
{
	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public EntityEvents Objectives { private get; set; }

	public override void Execute()
	{
		State.baseStates[payload.team] = payload;
		State.capturing[payload.team] = true;
		Objectives.CaptureStarted(payload.team);
	}
}

/// <summary>
/// A team base's capture is undone.
/// </summary>
internal sealed class TeamBaseCaptureResetCommand : PayloadCommand<TeamBaseStateData>
{
	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public EntityEvents Objectives { private get; set; }

	public override void Execute()
	{
		State.baseStates[payload.team] = payload;
		State.capturing[payload.team] = false;
		Objectives.CaptureEnded(payload.team, false);
	}
}

/// <summary>
/// A team base's capture has stopped.
/// </summary>
internal sealed class TeamBaseCaptureStopCommand : PayloadCommand<TeamBaseStateData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.baseStates[payload.team] = payload;
		State.capturing[payload.team] = false;
	}
}

/// <summary>
/// A section of a team base is captured: the base's capture state is set.
/// </summary>
internal sealed class TeamBaseSectionCompleteCommand : TeamBaseStateCommand
{
}

/// <summary>
/// The last section of a team base is captured.
/// </summary>
internal sealed class TeamBaseFinalSectionCompleteCommand : PayloadCommand<TeamBaseStateData>
{
	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public EntityEvents Objectives { private get; set; }

	public override void Execute()
	{
		State.baseStates[payload.team] = payload;
		Objectives.CaptureEnded(payload.team, true);
	}
}

/// <summary>
/// Sets a team base's capture state when the match starts.
/// </summary>
internal sealed class TeamBaseInitialiseCommand : PayloadCommand<TeamBaseStateData>
{
	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public TargetEvents Health { private get; set; }

	public override void Execute()
	{
		State.baseStates[payload.team] = payload;
		State.capturing[payload.team] = false;
		// The base's health starts at its cube count.
		Health.SetTargetHealth(new TargetLockData(payload.team, payload.team, false, TargetType.TeamBase, null, null), State.teamBases[payload.team].cubeCount);
	}
}
