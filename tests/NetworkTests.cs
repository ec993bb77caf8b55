/*
 * Tests the online match's networking against a game server listening on this machine. It covers
 * connecting and entering a room in each mode, server events turned into match state, messages
 * sent back, lost connections and payload bytes. StartOnlineMatch writes Config's settings by
 * reflection, starts the server with every NetworkEvent name, and builds the multiplayer scene. It
 * keeps the root context so Get can build services from the root's container. Dispose resets the
 * global state these tests change. The last three tests use no scene and drive the event bus,
 * connection client and offline dispatcher directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using GameServerStandIn;
using Svelto.Command;
using Svelto.IoC;
using UnityEngine;
using Xunit;

[Collection("World")]
public class NetworkTests : IDisposable
{
	sealed class ContextProbe : MonoBehaviour
	{
		[Inject]
		internal IEntitySystemContext context { get; set; }
	}

	/// <summary>
	/// Records the payload passed to Chain and then "ran" when executed, so a test can check both
	/// the data and the order; Chain returns the same object, so the recorded command is the one
	/// run.
	/// </summary>
	sealed class Recorder : CommandBase
	{
		public List<object> received = new List<object>();

		public ICommand Chain<T>(T data)
		{
			received.Add(data);
			return this;
		}

		public void Execute()
		{
			received.Add("ran");
		}
	}

	/// <summary>
	/// Both are set by StartOnlineMatch; Send, Get and server.received need it to have run first.
	/// </summary>
	GameServer server;
	MainSimulation root;

	public NetworkTests()
	{
		PlayerLoop.Clear();
	}

	public void Dispose()
	{
		PlayerLoop.Clear();
		GameServer.Close();
		// Puts back -1 and the default port, which tests change or check after a disconnect or a
		// failed connection.
		MovementIds.localPlayerId = -1;
		MovementIds.serverPort = GameServer.DefaultPort;
		typeof(Config).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>Starts an online match in the mode as the host does, against the game server on this machine.</summary>
	void StartOnlineMatch(string mode)
	{
		typeof(Config).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Dictionary<string, string> { { "online", "" }, { "mode", mode } });
		server = GameServer.Listen(GameServer.DefaultPort, Enum.GetNames(typeof(NetworkEvents.NetworkEvent)));
		GameObject scene = new GameObject("MainSimulationMultiplayer");
		new GameObject("PauseMenu").transform.SetParent(scene.transform);
		scene.transform.Find("PauseMenu").gameObject.AddComponent<PauseMenuWidgetSimulation>();
		GameObject probe = new GameObject("Probe");
		probe.transform.SetParent(scene.transform);
		ContextProbe contextProbe = probe.AddComponent<ContextProbe>();
		scene.AddComponent<Svelto.Context.UnityContext<MainSimulationMultiplayer>>();
		// Two frames let the connection and room entry happen before tests read the server's
		// messages.
		PlayerLoop.RunFrames(2);
		root = (MainSimulation)contextProbe.context;
	}

	T Get<T>()
	{
		return root.container.Build<T>();
	}

	void Send(NetworkEvents.NetworkEvent networkEvent, AttackEvent payload)
	{
		// Events reach the client by name, with the payload as serialized bytes.
		server.Send(networkEvent.ToString(), payload.Serialize());
	}

	/// <summary>What the game logs while the action runs.</summary>
	static string Logged(Action action)
	{
		// Console output is redirected into a buffer and restored in the finally, even if the
		// action throws.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	[Theory]
	[InlineData("Normal")]
	[InlineData("Ranked")]
	[InlineData("Challenge")]
	[InlineData("ClassicMode")]
	[InlineData("Pit")]
	public void MatchInEveryModeConnectsAndEntersTheServersRoom(string mode)
	{
		StartOnlineMatch(mode);
		// The first message the server receives is the room connection, and the client then holds
		// local player id 1.
		Assert.Equal("OnConnectingToRoom", server.received[0]);
		Assert.Equal(1, MovementIds.GetLocalPlayerId());
		Assert.True(Get<MatchState>().inRoom);
	}

	[Fact]
	public void EnteringTheRoomAsksForTheTeamBasesAndBuildsTheOnesTheServerSends()
	{
		StartOnlineMatch("Normal");
		Assert.Contains("RequestTeamBaseModel", server.received);
		Assert.Equal(new[] { 0, 1 }, Get<MatchState>().teamBases.Keys);
		Assert.Equal(2, Get<MatchState>().fusionTowers.Count);
	}

	[Fact]
	public void ServerEventRunsItsCommandWithThePayload()
	{
		StartOnlineMatch("Normal");
		// GameScoreData(1, 7) must set team 1's score to 7.
		Send(NetworkEvents.NetworkEvent.UpdateGameScore, new GameScoreData(1, 7));
		Send(NetworkEvents.NetworkEvent.SpawnCore, new SpawnCoreData(new Vector3(1, 2, 3)));
		Assert.Equal(7, Get<MatchState>().teamScores[1]);
		Assert.Equal(new Vector3(1, 2, 3), Get<MatchState>().corePosition);
	}

	[Fact]
	public void SpawnedMegabotIsKeptUntilItExpiresOnce()
	{
		StartOnlineMatch("Normal");
		Send(NetworkEvents.NetworkEvent.SpawnMegabot, new MegabotData(3));
		Assert.Equal(3, Get<MatchState>().megabotPlayerId);

		// The log is captured to check the expiry command is mentioned exactly once.
		string log = Logged(() => Send(NetworkEvents.NetworkEvent.MegabotExpired, new MegabotData(3)));
		Assert.Equal(-1, Get<MatchState>().megabotPlayerId);
		Assert.Single(Regex.Matches(log, "MegabotExpiredCommand"));
	}

	[Fact]
	public void DamageDealtReportsTheCauseDamageHintButNotThePlayerShotHint()
	{
		StartOnlineMatch("Normal");
		// A base threat reports the CauseDamage hint but not PlayerIsShot.
		string log = Logged(() => Send(NetworkEvents.NetworkEvent.PlayerThreateningBase, new PlayerThreateningBaseData(1, 0)));
		Assert.Contains("Hint CauseDamage reported", log);
		Assert.DoesNotContain("Hint PlayerIsShot reported", log);
	}

	[Fact]
	public void ClientPingRequestIsAnsweredToTheServer()
	{
		StartOnlineMatch("Pit");
		Send(NetworkEvents.NetworkEvent.GetClientPings, new ClientPingsData(1, 42));
		// The reply is the last message the server received.
		Assert.Equal("SetClientPing", server.received[server.received.Count - 1]);
	}

	[Fact]
	public void FreedSpawnPointSpawnsTheMachineAndRegistersItWithTheServer()
	{
		StartOnlineMatch("Normal");
		Send(NetworkEvents.NetworkEvent.FreeSpawnPoint, new RespawnPointData(1, 3));
		Assert.Equal("RegisterNewMachine", server.received[server.received.Count - 1]);
		Assert.Equal(new[] { 1 }, Get<ScoreCalculator>().GetMachines(TargetType.Player, 1));
		// The spawned machine is listed for player 1, and that player's name reads "1".
		Assert.Equal("1", Get<PlayerIdentity>().GetPlayerName(1));
	}

	[Fact]
	public void ExpiredCoreReconnectsToTheServer()
	{
		StartOnlineMatch("Normal");
		Send(NetworkEvents.NetworkEvent.CoreExpired, new AttackEvent());
		// An expired core makes a second room connection and the local id becomes 2.
		Assert.Equal(2, server.received.FindAll(e => e == "OnConnectingToRoom").Count);
		Assert.Equal(2, MovementIds.GetLocalPlayerId());
	}

	[Fact]
	public void UnregisteredClientIsRemovedFromEveryRegistry()
	{
		StartOnlineMatch("Normal");
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(2, 2, "foe", 1));
		Send(NetworkEvents.NetworkEvent.ClientUnregistered, new ClientUnregisteredData(2));
		// After unregistering, the name lookup throws KeyNotFoundException, and no registry still
		// lists id 2.
		Assert.Throws<KeyNotFoundException>(() => Get<PlayerIdentity>().GetPlayerName(2));
		Assert.False(Get<TargetLocator>().IsRegistered(TargetType.Player, 2));
		Assert.False(Get<CoreLocator>().IsRegistered(TargetType.Player, 2));
		Assert.Empty(Get<ScoreCalculator>().GetMachines(TargetType.Player, 2));
	}

	[Fact]
	public void ConfirmedKillExplodesAndHidesOnlyTheKilledMachine()
	{
		StartOnlineMatch("Normal");
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(3, 30, "Cara", 1));
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(4, 40, "Dan", 1));
		// The kill names 30, the value Cara was registered with, so only Cara is removed while Dan
		// stays and an explosion appears.
		Send(NetworkEvents.NetworkEvent.ConfirmedKill, new ConfirmedKillData(1, 30));
		Assert.Null(GameObject.Find("Cara"));
		Assert.NotNull(GameObject.Find("Dan"));
		Assert.NotNull(GameObject.Find("Explosion"));
	}

	[Fact]
	public void MissedShotIsSentToTheServer()
	{
		StartOnlineMatch("Normal");
		Get<CommandFactory>().CreateCommand<SendFireMissCommand>(new Vector3(1, 2, 3), true, new ShooterInfo(1), 7, false, TargetType.Player).Execute();
		Assert.Equal("FireMiss", server.received[server.received.Count - 1]);
	}

	[Fact]
	public void ClosedPortReportsTheFailureThroughFailedToConnectCommand()
	{
		// Using the port one above the server's makes the connection fail, so the server receives
		// nothing; Dispose puts the port back.
		MovementIds.serverPort = GameServer.DefaultPort + 1;
		StartOnlineMatch("Normal");
		Assert.NotNull(GameObject.Find("FailedToConnectDialog"));
		Assert.Empty(server.received);
	}

	[Fact]
	public void LostConnectionShowsTheDialogAndForgetsTheRoom()
	{
		StartOnlineMatch("Normal");
		// Losing the connection shows the dialog, leaves the room and resets the local id to -1.
		Network.LoseConnection();
		Assert.NotNull(GameObject.Find("ConnectionLostDialog"));
		Assert.False(Get<MatchState>().inRoom);
		Assert.Equal(-1, MovementIds.GetLocalPlayerId());
	}

	[Fact]
	public void ServerTimeAdvancesWithTheFrames()
	{
		StartOnlineMatch("Normal");
		float before = Get<IServerTimeClient>().time;
		PlayerLoop.RunFrames(5);
		Assert.True(Get<IServerTimeClient>().time > before);
	}

	[Fact]
	public void LoopbackConnectionReportsConnectedAndFailureWithItsReason()
	{
		NetworkEventBus bus = new NetworkEventBus();
		Recorder connected = new Recorder();
		Recorder failed = new Recorder();
		bus.DispatchCommand(NetworkEvents.NetworkEvent.OnConnectedToServer, connected);
		bus.DispatchCommand(NetworkEvents.NetworkEvent.OnFailedToConnectToServer, failed);
		ConnectionClient client = new ConnectionClient(bus, new NullRoomEventDispatcher());
		// The client reports connected for any host and port, and a failure passes its reason
		// through Chain before the command runs.
		client.Connect("anywhere", 1);
		client.OnConnectionFailed("refused");
		Assert.Equal(new object[] { "ran" }, connected.received);
		Assert.Equal(new object[] { "refused", "ran" }, failed.received);
	}

	[Fact]
	public void OfflineDispatcherHandsASentEventToItsCommands()
	{
		OfflineEventDispatcher dispatcher = new OfflineEventDispatcher();
		Recorder recorder = new Recorder();
		GameTimeData payload = new GameTimeData(3f);
		dispatcher.DispatchEvent<GameTimeData>(NetworkEvents.NetworkEvent.CurrentGameTime, recorder);
		dispatcher.SendEvent(NetworkEvents.NetworkEvent.CurrentGameTime, payload);
		// The payload is chained first and the command then runs, once.
		Assert.Equal(new object[] { payload, "ran" }, recorder.received);
	}

	[Fact]
	public void PayloadsComeBackFromTheirBytes()
	{
		// Each payload is rebuilt from its own serialized bytes, and every field must come back
		// unchanged.
		FireMissData miss = new FireMissData(new FireMissData(7, 2, new Vector3(1, 2, 3), true, false, 5, TargetType.FusionTower).Serialize());
		PitLeaderBoardData board = new PitLeaderBoardData(new PitLeaderBoardData(new[] { 3, 1 }, new[] { 20, 10 }).Serialize());
		Assert.Equal(new object[] { 7, 2, new Vector3(1, 2, 3), true, false, 5, TargetType.FusionTower }, new object[] { miss.weaponId, miss.shooterId, miss.point, miss.firstFlag, miss.secondFlag, miss.movementId, miss.targetType });
		Assert.Equal(new[] { 3, 1 }, board.playerIds);
		Assert.Equal(new[] { 20, 10 }, board.scores);
	}
}
