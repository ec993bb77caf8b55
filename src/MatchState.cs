/*
 * Holds what the game server has reported about the current match, written by the commands in
 * MatchCommands as each server message arrives. Some commands set several fields together, for
 * example gameOver, won and baseDestroyed when a base falls. The -1 fields mean no player or
 * point.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the game server has told the client about the match: the room, the result, the bases,
/// the core, the surrender vote, scores, rewards and respawning.
/// </summary>
internal sealed class MatchState
{
	public bool inRoom;
	public bool gameOver;
	/// <summary>
	/// Means something only once gameOver is set, since the win and loss commands set both
	/// together.
	/// </summary>
	public bool won;
	public bool baseDestroyed;

	public Dictionary<int, TeamBaseData> teamBases = new Dictionary<int, TeamBaseData>();
	public Dictionary<int, FusionTowerData> fusionTowers = new Dictionary<int, FusionTowerData>();
	public Dictionary<KeyValuePair<TargetType, int>, int> destroyedCubes = new Dictionary<KeyValuePair<TargetType, int>, int>();
	public Dictionary<int, TeamBaseStateData> baseStates = new Dictionary<int, TeamBaseStateData>();
	public Dictionary<int, bool> capturing = new Dictionary<int, bool>();
	public Dictionary<int, bool> shields = new Dictionary<int, bool>();
	public bool baseLowHealth;
	public PlayerThreateningBaseData baseThreat;

	public bool coreSpawning;
	public Vector3 corePosition;
	/// <summary>
	/// SpawnCoreCommand and DropCoreCommand reset this to -1 while the core lies free, and
	/// PickupCoreCommand sets the carrier's player id.
	/// </summary>
	public int coreCarrier = -1;
	public int megabotPlayerId = -1;

	public SurrenderVoteData surrenderVote;
	public SurrenderTimesData surrenderTimes;

	public Dictionary<int, int> teamScores = new Dictionary<int, int>();
	public PitLeaderBoardData leaderBoard;
	public int pitModeState;
	public ClockCyclesListData awardedClockCycles;
	public int confirmedClockCycles;
	public bool bonusesFlushed;
	public HealSelfResponseData healResponse;
	public int healCubePoints;
	public bool radarDetectionConfirmed;
	public bool spottingConfirmed;

	public bool canRespawn;
	public float respawnWaitTime;
	public int freeRespawnPoint = -1;

	public List<int> spottedPlayers = new List<int>();
	public List<MapPingData> mapPings = new List<MapPingData>();
	public Dictionary<int, int> pings = new Dictionary<int, int>();
	public Dictionary<int, int> machineInputs = new Dictionary<int, int>();
	public bool alignmentRectifierStarted;

	/// <summary>
	/// Keeps a running total per target type and id: for a new key TryGetValue leaves destroyed at
	/// 0, so adding 5 and then 3 under the same key holds 8.
	/// </summary>
	public void AddDestroyedCubes(TargetType type, int id, int count)
	{
		KeyValuePair<TargetType, int> key = new KeyValuePair<TargetType, int>(type, id);
		int destroyed;
		destroyedCubes.TryGetValue(key, out destroyed);
		destroyedCubes[key] = destroyed + count;
	}
}
