using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Enters the room: the id the room gives becomes the local player's.
/// </summary>
internal sealed class InitialiseRoomCommand : PayloadCommand<RoomConnectedPayload>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		MovementIds.localPlayerId = payload.playerId;
		State.inRoom = true;
	}
}

/// <summary>
/// Enters the pit room: the id the room gives becomes the local player's.
/// </summary>
internal sealed class PitConnectedCommand : PayloadCommand<RoomConnectedPayload>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		MovementIds.localPlayerId = payload.playerId;
		State.inRoom = true;
	}
}

/// <summary>
/// Asks the server for the fusion towers' models.
/// </summary>
internal sealed class RequestFusionTowerModelCommand : ICommand
{
	[Inject]
	public EventDispatcher NetworkClient { private get; set; }

	public void Execute()
	{
		NetworkClient.SendEvent(NetworkEvents.NetworkEvent.RequestFusionTowerModel, new AttackEvent());
	}
}

/// <summary>
/// The enemy base was destroyed: the match is won.
/// </summary>
internal sealed class GameWonBaseDestroyedCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.gameOver = true;
		State.won = true;
		State.baseDestroyed = true;
	}
}

/// <summary>
/// The team's base was destroyed: the match is lost.
/// </summary>
internal sealed class GameLostBaseDestroyedCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.gameOver = true;
		State.won = false;
		State.baseDestroyed = true;
	}
}

/// <summary>
/// The match is won.
/// </summary>
internal sealed class GameWonCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.gameOver = true;
		State.won = true;
	}
}

/// <summary>
/// The match is lost.
/// </summary>
internal sealed class GameLostCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.gameOver = true;
		State.won = false;
	}
}

/// <summary>
/// The challenge is won.
/// </summary>
internal sealed class ChallengeGameWonCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.gameOver = true;
		State.won = true;
	}
}

/// <summary>
/// The pit match is won.
/// </summary>
internal sealed class PitGameWonCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.gameOver = true;
		State.won = true;
	}
}

/// <summary>
/// The pit match is lost.
/// </summary>
internal sealed class PitGameLostCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.gameOver = true;
		State.won = false;
	}
}

/// <summary>
/// The match is over.
/// </summary>
internal sealed class EndGameCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.gameOver = true;
	}
}

/// <summary>
/// A surrender vote has started.
/// </summary>
internal sealed class SurrenderVoteStartedCommand : PayloadCommand<SurrenderVoteData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.surrenderVote = payload;
	}
}

/// <summary>
/// The votes cast so far in the surrender vote.
/// </summary>
internal sealed class CurrentSurrenderVotesCommand : PayloadCommand<SurrenderVoteData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.surrenderVote = payload;
	}
}

/// <summary>
/// The surrender vote failed.
/// </summary>
internal sealed class SurrenderDeclinedCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.surrenderVote = null;
	}
}

/// <summary>
/// How long surrender votes last, and how long until the next one.
/// </summary>
internal sealed class SetSurrenderTimesCommand : PayloadCommand<SurrenderTimesData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.surrenderTimes = payload;
	}
}

/// <summary>
/// Closes the countdown to the match start and sets the match clock.
/// </summary>
internal sealed class CurrentGameTimeCommand : PayloadCommand<GameTimeData>
{
	[Inject]
	public GameTimerController Timer { private get; set; }

	[Inject]
	public LobbyStartTimer Countdown { private get; set; }

	[Inject]
	public CoreRegistry Teams { private get; set; }

	public override void Execute()
	{
		Countdown.Hide();
		Timer.ApplyTime(payload.time);
		Teams.SetGameStarted();
	}
}

/// <summary>
/// Closes the countdown and sets the pit match clock.
/// </summary>
internal sealed class PitGameTimeCommand : PayloadCommand<GameTimeData>
{
	[Inject]
	public GameTimerController Timer { private get; set; }

	[Inject]
	public LobbyStartTimer Countdown { private get; set; }

	public override void Execute()
	{
		Countdown.Hide();
		Timer.ApplyTime(payload.time);
	}
}

/// <summary>
/// Starts the countdown to the start of the match.
/// </summary>
internal sealed class TimeToGameStartCommand : PayloadCommand<GameTimeData>
{
	[Inject]
	public LobbyStartTimer Countdown { private get; set; }

	public override void Execute()
	{
		Countdown.StartTimer(payload.time);
	}
}

/// <summary>
/// Updates the pit leaderboard.
/// </summary>
internal sealed class PitLeaderBoardUpdateCommand : PayloadCommand<PitLeaderBoardData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.leaderBoard = payload;
	}
}

/// <summary>
/// Sets the pit mode's state.
/// </summary>
internal sealed class PitModeStateCommand : PayloadCommand<PitModeStateData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.pitModeState = payload.state;
	}
}

/// <summary>
/// The server has recorded the bonuses sent to it.
/// </summary>
internal sealed class BonusesFlushDoneCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.bonusesFlushed = true;
	}
}

/// <summary>
/// Sets a team's score.
/// </summary>
internal sealed class UpdateGameScoreCommand : PayloadCommand<GameScoreData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.teamScores[payload.team] = payload.score;
	}
}

/// <summary>
/// Sets a player's match statistics.
/// </summary>
internal sealed class UpdateGameStatsCommand : PayloadCommand<GameStatsData>
{
	[Inject]
	public ProgressionTracker Progression { private get; set; }

	public override void Execute()
	{
		Progression.SetStats(payload);
	}
}

/// <summary>
/// Starts every player's match statistics at zero.
/// </summary>
internal sealed class InitialiseGameStatsCommand : PayloadCommand<GameStatsInitData>
{
	[Inject]
	public ProgressionTracker Progression { private get; set; }

	public override void Execute()
	{
		foreach (int playerId in payload.playerIds)
		{
			Progression.SetStats(new GameStatsData(playerId, 0, 0));
		}
	}
}

/// <summary>
/// The clock cycles awarded to each player at the end of the match.
/// </summary>
internal sealed class AwardedClockCyclesListCommand : PayloadCommand<ClockCyclesListData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.awardedClockCycles = payload;
	}
}

/// <summary>
/// The clock cycles the server has confirmed for the player.
/// </summary>
internal sealed class AwardedClockCyclesConfirmedCommand : PayloadCommand<ClockCyclesConfirmedData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.confirmedClockCycles = payload.clockCycles;
	}
}

/// <summary>
/// The respawn cooldown is over: the player may respawn.
/// </summary>
internal sealed class RespawnCooldownCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.canRespawn = true;
	}
}

/// <summary>
/// Sets how long the player waits before respawning.
/// </summary>
internal sealed class SetRespawnWaitingTimeCommand : PayloadCommand<RespawnTimeData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.canRespawn = false;
		State.respawnWaitTime = payload.waitTime;
	}
}

/// <summary>
/// Marks a respawn point free.
/// </summary>
internal sealed class FreeRespawnPointCommand : PayloadCommand<RespawnPointData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.freeRespawnPoint = payload.spawnPoint;
	}
}

/// <summary>
/// Marks an enemy player as spotted.
/// </summary>
internal sealed class RemoteEnemySpottedCommand : PayloadCommand<RoomConnectedPayload>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.spottedPlayers.Add(payload.playerId);
	}
}

/// <summary>
/// A player threatens a team's base.
/// </summary>
internal sealed class PlayerThreateningBaseCommand : PayloadCommand<PlayerThreateningBaseData>
{
	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public DamageEventSource Damage { private get; set; }

	public override void Execute()
	{
		State.baseThreat = payload;
		Damage.CubesDamaged(payload.playerId, payload.team, new Svelto.DataStructures.FasterList<Cube>());
	}
}

/// <summary>
/// Shows a player's ping.
/// </summary>
internal sealed class SetClientPingCommand : PayloadCommand<ClientPingsData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.pings[payload.playerId] = payload.ping;
	}
}

/// <summary>
/// The alignment rectifier has started.
/// </summary>
internal sealed class AlignmentRectifierStartedCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.alignmentRectifierStarted = true;
	}
}

/// <summary>
/// The server confirmed the player's first radar detection.
/// </summary>
internal sealed class ConfirmFirstRadarDetectionCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.radarDetectionConfirmed = true;
	}
}

/// <summary>
/// The server confirmed the player's first spotting.
/// </summary>
internal sealed class ConfirmFirstSpottingCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.spottingConfirmed = true;
	}
}

/// <summary>
/// Shows a ping a player placed on the map.
/// </summary>
internal sealed class MapPingEventCommand : PayloadCommand<MapPingData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.mapPings.Add(payload);
	}
}

/// <summary>
/// The reward for healing the player's own machine.
/// </summary>
internal sealed class HealSelfResponseCommand : PayloadCommand<HealSelfResponseData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.healResponse = payload;
	}
}

/// <summary>
/// Adds the points awarded for destroying heal cubes.
/// </summary>
internal sealed class FetchResultsCommand : PayloadCommand<DestroyHealCubesData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.healCubePoints += payload.points;
	}
}

/// <summary>
/// A player's megabot has spawned.
/// </summary>
internal sealed class SpawnMegabotCommand : PayloadCommand<MegabotData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.megabotPlayerId = payload.playerId;
	}
}

/// <summary>
/// The megabot is gone.
/// </summary>
internal sealed class MegabotExpiredCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.megabotPlayerId = -1;
	}
}

/// <summary>
/// The core is about to spawn.
/// </summary>
internal sealed class PreSpawnCoreCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		State.coreSpawning = true;
	}
}

/// <summary>
/// The core spawns.
/// </summary>
internal sealed class SpawnCoreCommand : PayloadCommand<SpawnCoreData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.coreSpawning = false;
		State.corePosition = payload.position;
		State.coreCarrier = -1;
	}
}

/// <summary>
/// A player has picked up the core.
/// </summary>
internal sealed class PickupCoreCommand : PayloadCommand<PickupCoreData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.coreCarrier = payload.playerId;
	}
}

/// <summary>
/// The core was dropped.
/// </summary>
internal sealed class DropCoreCommand : PayloadCommand<DropCoreData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.coreCarrier = -1;
		State.corePosition = payload.position;
	}
}

/// <summary>
/// Raises or lowers a team base's shield.
/// </summary>
internal sealed class SetShieldStatesCommand : PayloadCommand<ShieldStatesData>
{
	[Inject]
	public MatchState State { private get; set; }

	public override void Execute()
	{
		State.shields[payload.team] = payload.active;
	}
}

/// <summary>
/// Forgets the room once the connection is gone.
/// </summary>
internal sealed class NetworkStateResetCommand : ICommand
{
	[Inject]
	public MatchState State { private get; set; }

	public void Execute()
	{
		MovementIds.localPlayerId = -1;
		State.inRoom = false;
	}
}
