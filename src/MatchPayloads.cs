using System.IO;

/// <summary>
/// The match clock, in seconds.
/// </summary>
internal sealed class GameTimeData : AttackEvent
{
	public float time;

	public GameTimeData(float time)
	{
		this.time = time;
	}

	public GameTimeData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(time);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		time = reader.ReadSingle();
	}
}

/// <summary>
/// A team's score.
/// </summary>
internal sealed class GameScoreData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(team);
		writer.Write(score);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		team = reader.ReadInt32();
		score = reader.ReadInt32();
	}
}

/// <summary>
/// One player's match statistics.
/// </summary>
internal sealed class GameStatsData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerId);
		writer.Write(kills);
		writer.Write(deaths);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerId = reader.ReadInt32();
		kills = reader.ReadInt32();
		deaths = reader.ReadInt32();
	}
}

/// <summary>
/// The players the match statistics start with, and their teams.
/// </summary>
internal sealed class GameStatsInitData : AttackEvent
{
	public int[] playerIds;
	public int[] teams;

	public GameStatsInitData(int[] playerIds, int[] teams)
	{
		this.playerIds = playerIds;
		this.teams = teams;
	}

	public GameStatsInitData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerIds.Length);
		for (int i = 0; i < playerIds.Length; i++)
		{
			writer.Write(playerIds[i]);
		}
		writer.Write(teams.Length);
		for (int i = 0; i < teams.Length; i++)
		{
			writer.Write(teams[i]);
		}
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerIds = new int[reader.ReadInt32()];
		for (int i = 0; i < playerIds.Length; i++)
		{
			playerIds[i] = reader.ReadInt32();
		}
		teams = new int[reader.ReadInt32()];
		for (int i = 0; i < teams.Length; i++)
		{
			teams[i] = reader.ReadInt32();
		}
	}
}

/// <summary>
/// A team's surrender vote: the votes cast and the votes needed.
/// </summary>
internal sealed class SurrenderVoteData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(team);
		writer.Write(votes);
		writer.Write(votesNeeded);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		team = reader.ReadInt32();
		votes = reader.ReadInt32();
		votesNeeded = reader.ReadInt32();
	}
}

/// <summary>
/// The team whose surrender vote failed.
/// </summary>
internal sealed class SurrenderDeclinedData : AttackEvent
{
	public int team;

	public SurrenderDeclinedData(int team)
	{
		this.team = team;
	}

	public SurrenderDeclinedData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(team);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		team = reader.ReadInt32();
	}
}

/// <summary>
/// How long a surrender vote lasts, and how long until the next one may start.
/// </summary>
internal sealed class SurrenderTimesData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(voteDuration);
		writer.Write(cooldown);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		voteDuration = reader.ReadSingle();
		cooldown = reader.ReadSingle();
	}
}

/// <summary>
/// How long a player waits before respawning, in seconds.
/// </summary>
internal sealed class RespawnTimeData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerId);
		writer.Write(waitTime);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerId = reader.ReadInt32();
		waitTime = reader.ReadSingle();
	}
}

/// <summary>
/// A spawn point and the player it is given to.
/// </summary>
internal sealed class RespawnPointData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerId);
		writer.Write(spawnPoint);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerId = reader.ReadInt32();
		spawnPoint = reader.ReadInt32();
	}
}

/// <summary>
/// The pit leaderboard: players and their scores, in rank order.
/// </summary>
internal sealed class PitLeaderBoardData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerIds.Length);
		for (int i = 0; i < playerIds.Length; i++)
		{
			writer.Write(playerIds[i]);
		}
		writer.Write(scores.Length);
		for (int i = 0; i < scores.Length; i++)
		{
			writer.Write(scores[i]);
		}
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerIds = new int[reader.ReadInt32()];
		for (int i = 0; i < playerIds.Length; i++)
		{
			playerIds[i] = reader.ReadInt32();
		}
		scores = new int[reader.ReadInt32()];
		for (int i = 0; i < scores.Length; i++)
		{
			scores[i] = reader.ReadInt32();
		}
	}
}

/// <summary>
/// The pit mode's state.
/// </summary>
internal sealed class PitModeStateData : AttackEvent
{
	public int state;

	public PitModeStateData(int state)
	{
		this.state = state;
	}

	public PitModeStateData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(state);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		state = reader.ReadInt32();
	}
}

/// <summary>
/// The clock cycles awarded to each player at the end of the match.
/// </summary>
internal sealed class ClockCyclesListData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerIds.Length);
		for (int i = 0; i < playerIds.Length; i++)
		{
			writer.Write(playerIds[i]);
		}
		writer.Write(clockCycles.Length);
		for (int i = 0; i < clockCycles.Length; i++)
		{
			writer.Write(clockCycles[i]);
		}
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerIds = new int[reader.ReadInt32()];
		for (int i = 0; i < playerIds.Length; i++)
		{
			playerIds[i] = reader.ReadInt32();
		}
		clockCycles = new int[reader.ReadInt32()];
		for (int i = 0; i < clockCycles.Length; i++)
		{
			clockCycles[i] = reader.ReadInt32();
		}
	}
}

/// <summary>
/// The clock cycles the server has confirmed for the player.
/// </summary>
internal sealed class ClockCyclesConfirmedData : AttackEvent
{
	public int clockCycles;

	public ClockCyclesConfirmedData(int clockCycles)
	{
		this.clockCycles = clockCycles;
	}

	public ClockCyclesConfirmedData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(clockCycles);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		clockCycles = reader.ReadInt32();
	}
}

/// <summary>
/// A warning for the player, by kind.
/// </summary>
internal sealed class WarnPlayerData : AttackEvent
{
	public int warning;

	public WarnPlayerData(int warning)
	{
		this.warning = warning;
	}

	public WarnPlayerData(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(warning);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		warning = reader.ReadInt32();
	}
}

/// <summary>
/// A player's ping, in milliseconds.
/// </summary>
internal sealed class ClientPingsData : AttackEvent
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

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(playerId);
		writer.Write(ping);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		playerId = reader.ReadInt32();
		ping = reader.ReadInt32();
	}
}
