/*
 * Defines match messages as binary payloads. Each class holds a few public fields, with one
 * constructor that fills them for sending and another that hands received bytes to the
 * BinaryPayload base. Write puts the fields to a BinaryWriter, and Read takes them back from a
 * BinaryReader in the same order, so each class's two overrides must stay in step. Ints and floats
 * go out as four bytes each in BinaryWriter's little-endian layout. Arrays go through the base's
 * WriteInts and ReadInts helpers.
 */
using System.IO;

/// <summary>
/// The match clock, in seconds.
/// </summary>
internal sealed class GameTimeData : BinaryPayload
{
	public float time;

	/// <summary>
	/// Sets the field that Write later puts out.
	/// </summary>
	public GameTimeData(float time)
	{
		this.time = time;
	}

	/// <summary>
	/// Passes the received bytes to the base. The empty body sets no field itself.
	/// </summary>
	public GameTimeData(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// Four bytes: the float as an IEEE single.
	/// </summary>
	protected override void Write(BinaryWriter writer)
	{
		writer.Write(time);
	}

	protected override void Read(BinaryReader reader)
	{
		// Must read a single to match the float that Write wrote. Reading an Int32 here would take
		// the same four bytes as an integer.
		time = reader.ReadSingle();
	}
}

/// <summary>
/// A team's score.
/// </summary>
internal sealed class GameScoreData : BinaryPayload
{
	public int team;
	public int score;

	public GameScoreData(int team, int score)
	{
		this.team = team;
		this.score = score;
	}

	public GameScoreData(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// Eight bytes: team, then score. Swapping this order without also swapping Read would give the
	/// receiver the score as its team.
	/// </summary>
	protected override void Write(BinaryWriter writer)
	{
		writer.Write(team);
		writer.Write(score);
	}

	protected override void Read(BinaryReader reader)
	{
		// Reads in the order Write wrote: team first, then score.
		team = reader.ReadInt32();
		score = reader.ReadInt32();
	}
}

/// <summary>
/// One player's match statistics.
/// </summary>
internal sealed class GameStatsData : BinaryPayload
{
	public int playerId;
	public int kills;
	public int deaths;

	public GameStatsData(int playerId, int kills, int deaths)
	{
		this.playerId = playerId;
		this.kills = kills;
		this.deaths = deaths;
	}

	public GameStatsData(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// Twelve bytes. For example, playerId 3, kills 5 and deaths 2 go out as 3, 5, 2, each as a
	/// little-endian Int32.
	/// </summary>
	protected override void Write(BinaryWriter writer)
	{
		writer.Write(playerId);
		writer.Write(kills);
		writer.Write(deaths);
	}

	protected override void Read(BinaryReader reader)
	{
		playerId = reader.ReadInt32();
		kills = reader.ReadInt32();
		deaths = reader.ReadInt32();
	}
}

/// <summary>
/// The players the match statistics start with, and their teams.
/// </summary>
internal sealed class GameStatsInitData : BinaryPayload
{
	public int[] playerIds;
	public int[] teams;

	/// <summary>
	/// Keeps the given arrays as references, not copies, so the caller's later changes to them show
	/// up in what Write sends.
	/// </summary>
	public GameStatsInitData(int[] playerIds, int[] teams)
	{
		this.playerIds = playerIds;
		this.teams = teams;
	}

	public GameStatsInitData(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// Writes the whole playerIds array before teams begins. Read must take them in the same order,
	/// since the second array's data follows the first's.
	/// </summary>
	protected override void Write(BinaryWriter writer)
	{
		WriteInts(writer, playerIds);
		WriteInts(writer, teams);
	}

	protected override void Read(BinaryReader reader)
	{
		// Reads playerIds first, matching Write. The teams data starts where the playerIds data
		// ends.
		playerIds = ReadInts(reader);
		teams = ReadInts(reader);
	}
}

/// <summary>
/// A team's surrender vote: the votes cast and the votes needed.
/// </summary>
internal sealed class SurrenderVoteData : BinaryPayload
{
	public int team;
	public int votes;
	public int votesNeeded;

	public SurrenderVoteData(int team, int votes, int votesNeeded)
	{
		this.team = team;
		this.votes = votes;
		this.votesNeeded = votesNeeded;
	}

	public SurrenderVoteData(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// Three Int32 values, twelve bytes, in the order team, votes, votesNeeded, which Read repeats.
	/// </summary>
	protected override void Write(BinaryWriter writer)
	{
		writer.Write(team);
		writer.Write(votes);
		writer.Write(votesNeeded);
	}

	protected override void Read(BinaryReader reader)
	{
		team = reader.ReadInt32();
		votes = reader.ReadInt32();
		votesNeeded = reader.ReadInt32();
	}
}

/// <summary>
/// The team whose surrender vote failed.
/// </summary>
internal sealed class SurrenderDeclinedData : BinaryPayload
{
	public int team;

	public SurrenderDeclinedData(int team)
	{
		this.team = team;
	}

	public SurrenderDeclinedData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(team);
	}

	protected override void Read(BinaryReader reader)
	{
		team = reader.ReadInt32();
	}
}

/// <summary>
/// How long a surrender vote lasts, and how long until the next one may start.
/// </summary>
internal sealed class SurrenderTimesData : BinaryPayload
{
	public float voteDuration;
	public float cooldown;

	public SurrenderTimesData(float voteDuration, float cooldown)
	{
		this.voteDuration = voteDuration;
		this.cooldown = cooldown;
	}

	public SurrenderTimesData(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// Two floats, eight bytes: voteDuration before cooldown.
	/// </summary>
	protected override void Write(BinaryWriter writer)
	{
		writer.Write(voteDuration);
		writer.Write(cooldown);
	}

	protected override void Read(BinaryReader reader)
	{
		voteDuration = reader.ReadSingle();
		cooldown = reader.ReadSingle();
	}
}

/// <summary>
/// How long a player waits before respawning, in seconds.
/// </summary>
internal sealed class RespawnTimeData : BinaryPayload
{
	public int playerId;
	public float waitTime;

	public RespawnTimeData(int playerId, float waitTime)
	{
		this.playerId = playerId;
		this.waitTime = waitTime;
	}

	public RespawnTimeData(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// Mixed types: an Int32, then a float. Read must therefore call ReadInt32 before ReadSingle.
	/// </summary>
	protected override void Write(BinaryWriter writer)
	{
		writer.Write(playerId);
		writer.Write(waitTime);
	}

	protected override void Read(BinaryReader reader)
	{
		playerId = reader.ReadInt32();
		waitTime = reader.ReadSingle();
	}
}

/// <summary>
/// A spawn point and the player it is given to.
/// </summary>
internal sealed class RespawnPointData : BinaryPayload
{
	public int playerId;
	public int spawnPoint;

	public RespawnPointData(int playerId, int spawnPoint)
	{
		this.playerId = playerId;
		this.spawnPoint = spawnPoint;
	}

	public RespawnPointData(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// Eight bytes: playerId, then spawnPoint, the order Read follows.
	/// </summary>
	protected override void Write(BinaryWriter writer)
	{
		writer.Write(playerId);
		writer.Write(spawnPoint);
	}

	protected override void Read(BinaryReader reader)
	{
		playerId = reader.ReadInt32();
		spawnPoint = reader.ReadInt32();
	}
}

/// <summary>
/// The pit leaderboard: players and their scores, in rank order.
/// </summary>
internal sealed class PitLeaderBoardData : BinaryPayload
{
	public int[] playerIds;
	public int[] scores;

	public PitLeaderBoardData(int[] playerIds, int[] scores)
	{
		this.playerIds = playerIds;
		this.scores = scores;
	}

	public PitLeaderBoardData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		// Both arrays go out whole, playerIds first and scores second, mirrored by Read.
		WriteInts(writer, playerIds);
		WriteInts(writer, scores);
	}

	protected override void Read(BinaryReader reader)
	{
		playerIds = ReadInts(reader);
		scores = ReadInts(reader);
	}
}

/// <summary>
/// The pit mode's state.
/// </summary>
internal sealed class PitModeStateData : BinaryPayload
{
	/// <summary>
	/// The state travels as a plain Int32. This code gives its values no meaning.
	/// </summary>
	public int state;

	public PitModeStateData(int state)
	{
		this.state = state;
	}

	public PitModeStateData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(state);
	}

	protected override void Read(BinaryReader reader)
	{
		state = reader.ReadInt32();
	}
}

/// <summary>
/// The clock cycles awarded to each player at the end of the match.
/// </summary>
internal sealed class ClockCyclesListData : BinaryPayload
{
	public int[] playerIds;
	public int[] clockCycles;

	public ClockCyclesListData(int[] playerIds, int[] clockCycles)
	{
		this.playerIds = playerIds;
		this.clockCycles = clockCycles;
	}

	public ClockCyclesListData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		// Same layout as the other array pairs: all playerIds, then all clockCycles.
		WriteInts(writer, playerIds);
		WriteInts(writer, clockCycles);
	}

	protected override void Read(BinaryReader reader)
	{
		playerIds = ReadInts(reader);
		clockCycles = ReadInts(reader);
	}
}

/// <summary>
/// The clock cycles the server has confirmed for the player.
/// </summary>
internal sealed class ClockCyclesConfirmedData : BinaryPayload
{
	public int clockCycles;

	public ClockCyclesConfirmedData(int clockCycles)
	{
		this.clockCycles = clockCycles;
	}

	public ClockCyclesConfirmedData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(clockCycles);
	}

	protected override void Read(BinaryReader reader)
	{
		// Four bytes read as an Int32, as Write put them out.
		clockCycles = reader.ReadInt32();
	}
}

/// <summary>
/// A warning for the player, by kind.
/// </summary>
internal sealed class WarnPlayerData : BinaryPayload
{
	/// <summary>
	/// The warning kind travels as a plain Int32.
	/// </summary>
	public int warning;

	public WarnPlayerData(int warning)
	{
		this.warning = warning;
	}

	public WarnPlayerData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(warning);
	}

	protected override void Read(BinaryReader reader)
	{
		warning = reader.ReadInt32();
	}
}

/// <summary>
/// A player's ping, in milliseconds.
/// </summary>
internal sealed class ClientPingsData : BinaryPayload
{
	public int playerId;
	public int ping;

	public ClientPingsData(int playerId, int ping)
	{
		this.playerId = playerId;
		this.ping = ping;
	}

	public ClientPingsData(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// Eight bytes: the player's id, then the ping.
	/// </summary>
	protected override void Write(BinaryWriter writer)
	{
		writer.Write(playerId);
		writer.Write(ping);
	}

	protected override void Read(BinaryReader reader)
	{
		// Reads in the order Write wrote: the id, then the ping.
		playerId = reader.ReadInt32();
		ping = reader.ReadInt32();
	}
}
