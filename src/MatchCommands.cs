using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Enters the room: the id the room gives becomes the local player's.
/// </summary>
internal sealed class InitialiseRoomCommand : CommandBase
{
	private RoomConnectedPayload room;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		room = data as RoomConnectedPayload;
		return this;
	}

	public void Execute()
	{
		MovementIds.localPlayerId = room.playerId;
		State.inRoom = true;
	}
}

/// <summary>
/// Enters the pit room: the id the room gives becomes the local player's.
/// </summary>
internal sealed class PitConnectedCommand : CommandBase
{
	private RoomConnectedPayload room;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		room = data as RoomConnectedPayload;
		return this;
	}

	public void Execute()
	{
		MovementIds.localPlayerId = room.playerId;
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
internal sealed class SurrenderVoteStartedCommand : CommandBase
{
	private SurrenderVoteData vote;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		vote = data as SurrenderVoteData;
		return this;
	}

	public void Execute()
	{
		State.surrenderVote = vote;
	}
}

/// <summary>
/// The votes cast so far in the surrender vote.
/// </summary>
internal sealed class CurrentSurrenderVotesCommand : CommandBase
{
	private SurrenderVoteData vote;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		vote = data as SurrenderVoteData;
		return this;
	}

	public void Execute()
	{
		State.surrenderVote = vote;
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
internal sealed class SetSurrenderTimesCommand : CommandBase
{
	private SurrenderTimesData times;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		times = data as SurrenderTimesData;
		return this;
	}

	public void Execute()
	{
		State.surrenderTimes = times;
	}
}

/// <summary>
/// Sets the match clock.
/// </summary>
internal sealed class CurrentGameTimeCommand : CommandBase
{
	private GameTimeData gameTime;

	[Inject]
	public GameTimerController Timer { private get; set; }

	[Inject]
	public CoreRegistry Teams { private get; set; }

	public ICommand Chain<T>(T data)
	{
		gameTime = data as GameTimeData;
		return this;
	}

	public void Execute()
	{
		Timer.ApplyTime(gameTime.time);
		Teams.SetGameStarted();
	}
}

/// <summary>
/// Sets the pit match clock.
/// </summary>
internal sealed class PitGameTimeCommand : CommandBase
{
	private GameTimeData gameTime;

	[Inject]
	public GameTimerController Timer { private get; set; }

	public ICommand Chain<T>(T data)
	{
		gameTime = data as GameTimeData;
		return this;
	}

	public void Execute()
	{
		Timer.ApplyTime(gameTime.time);
	}
}

/// <summary>
/// Starts the countdown to the start of the match.
/// </summary>
internal sealed class TimeToGameStartCommand : CommandBase
{
	private GameTimeData gameTime;

	[Inject]
	public LobbyStartTimer Countdown { private get; set; }

	public ICommand Chain<T>(T data)
	{
		gameTime = data as GameTimeData;
		return this;
	}

	public void Execute()
	{
		Countdown.StartTimer(gameTime.time);
	}
}

/// <summary>
/// Updates the pit leaderboard.
/// </summary>
internal sealed class PitLeaderBoardUpdateCommand : CommandBase
{
	private PitLeaderBoardData leaderBoard;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		leaderBoard = data as PitLeaderBoardData;
		return this;
	}

	public void Execute()
	{
		State.leaderBoard = leaderBoard;
	}
}

/// <summary>
/// Sets the pit mode's state.
/// </summary>
internal sealed class PitModeStateCommand : CommandBase
{
	private PitModeStateData modeState;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		modeState = data as PitModeStateData;
		return this;
	}

	public void Execute()
	{
		State.pitModeState = modeState.state;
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
internal sealed class UpdateGameScoreCommand : CommandBase
{
	private GameScoreData score;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		score = data as GameScoreData;
		return this;
	}

	public void Execute()
	{
		State.teamScores[score.team] = score.score;
	}
}

/// <summary>
/// Sets a player's match statistics.
/// </summary>
internal sealed class UpdateGameStatsCommand : CommandBase
{
	private GameStatsData stats;

	[Inject]
	public ProgressionTracker Progression { private get; set; }

	public ICommand Chain<T>(T data)
	{
		stats = data as GameStatsData;
		return this;
	}

	public void Execute()
	{
		Progression.SetStats(stats);
	}
}

/// <summary>
/// Starts every player's match statistics at zero.
/// </summary>
internal sealed class InitialiseGameStatsCommand : CommandBase
{
	private GameStatsInitData players;

	[Inject]
	public ProgressionTracker Progression { private get; set; }

	public ICommand Chain<T>(T data)
	{
		players = data as GameStatsInitData;
		return this;
	}

	public void Execute()
	{
		foreach (int playerId in players.playerIds)
		{
			Progression.SetStats(new GameStatsData(playerId, 0, 0));
		}
	}
}

/// <summary>
/// The clock cycles awarded to each player at the end of the match.
/// </summary>
internal sealed class AwardedClockCyclesListCommand : CommandBase
{
	private ClockCyclesListData awarded;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		awarded = data as ClockCyclesListData;
		return this;
	}

	public void Execute()
	{
		State.awardedClockCycles = awarded;
	}
}

/// <summary>
/// The clock cycles the server has confirmed for the player.
/// </summary>
internal sealed class AwardedClockCyclesConfirmedCommand : CommandBase
{
	private ClockCyclesConfirmedData confirmed;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		confirmed = data as ClockCyclesConfirmedData;
		return this;
	}

	public void Execute()
	{
		State.confirmedClockCycles = confirmed.clockCycles;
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
internal sealed class SetRespawnWaitingTimeCommand : CommandBase
{
	private RespawnTimeData waiting;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		waiting = data as RespawnTimeData;
		return this;
	}

	public void Execute()
	{
		State.canRespawn = false;
		State.respawnWaitTime = waiting.waitTime;
	}
}

/// <summary>
/// Marks a respawn point free.
/// </summary>
internal sealed class FreeRespawnPointCommand : CommandBase
{
	private RespawnPointData point;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		point = data as RespawnPointData;
		return this;
	}

	public void Execute()
	{
		State.freeRespawnPoint = point.spawnPoint;
	}
}

/// <summary>
/// Marks an enemy player as spotted.
/// </summary>
internal sealed class RemoteEnemySpottedCommand : CommandBase
{
	private RoomConnectedPayload spotted;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		spotted = data as RoomConnectedPayload;
		return this;
	}

	public void Execute()
	{
		State.spottedPlayers.Add(spotted.playerId);
	}
}

/// <summary>
/// A player threatens a team's base.
/// </summary>
internal sealed class PlayerThreateningBaseCommand : CommandBase
{
	private PlayerThreateningBaseData threat;

	[Inject]
	public MatchState State { private get; set; }

	[Inject]
	public DamageEventSource Damage { private get; set; }

	public ICommand Chain<T>(T data)
	{
		threat = data as PlayerThreateningBaseData;
		return this;
	}

	public void Execute()
	{
		State.baseThreat = threat;
		Damage.CubesDamaged(threat.playerId, threat.team, new Svelto.DataStructures.FasterList<Cube>());
	}
}

/// <summary>
/// Shows a player's ping.
/// </summary>
internal sealed class SetClientPingCommand : CommandBase
{
	private ClientPingsData pings;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		pings = data as ClientPingsData;
		return this;
	}

	public void Execute()
	{
		State.pings[pings.playerId] = pings.ping;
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
internal sealed class MapPingEventCommand : CommandBase
{
	private MapPingData ping;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		ping = data as MapPingData;
		return this;
	}

	public void Execute()
	{
		State.mapPings.Add(ping);
	}
}

/// <summary>
/// The reward for healing the player's own machine.
/// </summary>
internal sealed class HealSelfResponseCommand : CommandBase
{
	private HealSelfResponseData response;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		response = data as HealSelfResponseData;
		return this;
	}

	public void Execute()
	{
		State.healResponse = response;
	}
}

/// <summary>
/// Adds the points awarded for destroying heal cubes.
/// </summary>
internal sealed class FetchResultsCommand : CommandBase
{
	private DestroyHealCubesData awarded;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		awarded = data as DestroyHealCubesData;
		return this;
	}

	public void Execute()
	{
		State.healCubePoints += awarded.points;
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
internal sealed class SpawnCoreCommand : CommandBase
{
	private SpawnCoreData core;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		core = data as SpawnCoreData;
		return this;
	}

	public void Execute()
	{
		State.coreSpawning = false;
		State.corePosition = core.position;
		State.coreCarrier = -1;
	}
}

/// <summary>
/// A player has picked up the core.
/// </summary>
internal sealed class PickupCoreCommand : CommandBase
{
	private PickupCoreData pickup;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		pickup = data as PickupCoreData;
		return this;
	}

	public void Execute()
	{
		State.coreCarrier = pickup.playerId;
	}
}

/// <summary>
/// The core was dropped.
/// </summary>
internal sealed class DropCoreCommand : CommandBase
{
	private DropCoreData drop;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		drop = data as DropCoreData;
		return this;
	}

	public void Execute()
	{
		State.coreCarrier = -1;
		State.corePosition = drop.position;
	}
}

/// <summary>
/// Raises or lowers a team base's shield.
/// </summary>
internal sealed class SetShieldStatesCommand : CommandBase
{
	private ShieldStatesData shield;

	[Inject]
	public MatchState State { private get; set; }

	public ICommand Chain<T>(T data)
	{
		shield = data as ShieldStatesData;
		return this;
	}

	public void Execute()
	{
		State.shields[shield.team] = shield.active;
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
