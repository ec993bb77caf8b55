/*
 * Runs an online multiplayer match against the game server on this machine and checks the client's
 * reactions. StartOnlineMatch writes the match settings straight into Config's private static
 * field, starts the backend and opens the server. It then builds a scene with a pause menu,
 * countdown view, game timer and an injection probe under a multiplayer UnityContext, runs five
 * frames and takes the MainSimulation root from the probe. Tests then push serialized network
 * events through Send, one frame each, and read the outcome from the recorded overlay events and
 * info, the server's received requests, named scene objects or services built from root.container.
 * Dispose resets the static state the match changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServerStandIn;
using OWGameEvents;
using Svelto.DataStructures;
using Svelto.IoC;
using UnityEngine;
using Svelto.SignalChain;
using Xunit;

[Collection("World")]
public class BattleServiceTests : IDisposable
{
	/// <summary>
	/// Sits under the scene so the context injects it; its context property is how StartOnlineMatch
	/// reaches the MainSimulation root.
	/// </summary>
	sealed class ContextProbe : MonoBehaviour
	{
		[Inject]
		internal IEntitySystemContext context { get; set; }
	}

	GameServer server;

	/// <summary>
	/// Clears the world and the recorded overlay events and info, so the counts, Single() and
	/// Last() in each test see only that test's records.
	/// </summary>
	public BattleServiceTests()
	{
		PlayerLoop.Clear();
		OwGameEventsDllWrapper.triggeredEvents.Clear();
		OwGameEventsDllWrapper.committedInfo.Clear();
	}

	/// <summary>
	/// Resets the static state a match leaves behind: scene objects, the listening server, the
	/// local player id, and the Config settings field, set back to null through the same reflection
	/// StartOnlineMatch uses.
	/// </summary>
	public void Dispose()
	{
		PlayerLoop.Clear();
		GameServer.Close();
		MovementIds.localPlayerId = -1;
		typeof(Config).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>Starts an online match in the mode as the host does with these settings, against the game server on this machine.</summary>
	MainSimulation StartOnlineMatch(string mode, params string[] settings)
	{
		// A setting is "key" or "key=value", and a bare key maps to an empty string. For example,
		// "username=pilot" adds username → pilot. The keys online and mode are always present, and
		// a setting with the same key overwrites them.
		Dictionary<string, string> values = new Dictionary<string, string> { { "online", "" }, { "mode", mode } };
		foreach (string setting in settings)
		{
			string[] parts = setting.Split('=');
			values[parts[0]] = parts.Length > 1 ? parts[1] : "";
		}
		typeof(Config).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, values);
		Backend.PlayerBackend.Start();
		// The server is given the name of each NetworkEvent value; Send uses that same name,
		// through ToString, to address an event.
		server = GameServer.Listen(GameServer.DefaultPort, Enum.GetNames(typeof(NetworkEvents.NetworkEvent)));
		// PauseMenu, LobbyGameStartView and GameTimer are found by name later with
		// GameObject.Find, so these names are part of what the tests check.
		GameObject scene = new GameObject("MainSimulationMultiplayer");
		GameObject pauseMenu = new GameObject("PauseMenu");
		pauseMenu.transform.SetParent(scene.transform);
		pauseMenu.AddComponent<PauseMenuWidgetSimulation>();
		new GameObject("LobbyGameStartView").AddComponent<LobbyGameStartView>().transform.SetParent(scene.transform);
		new GameObject("GameTimer").AddComponent<GameTimer>().transform.SetParent(scene.transform);
		GameObject probe = new GameObject("Probe");
		probe.transform.SetParent(scene.transform);
		ContextProbe contextProbe = probe.AddComponent<ContextProbe>();
		// The five frames let the context and the scene's behaviours start before the probe's
		// injected context is read and cast to MainSimulation.
		scene.AddComponent<Svelto.Context.UnityContext<MainSimulationMultiplayer>>();
		PlayerLoop.RunFrames(5);
		return (MainSimulation)contextProbe.context;
	}

	/// <summary>
	/// Serializes the payload, sends it under the event's name, then runs one frame so the client's
	/// handling is done before the next statement.
	/// </summary>
	void Send(NetworkEvents.NetworkEvent networkEvent, AttackEvent payload)
	{
		server.Send(networkEvent.ToString(), payload.Serialize());
		PlayerLoop.RunFrame();
	}

	static List<string> EventNames()
	{
		return OwGameEventsDllWrapper.triggeredEvents.Select(e => e.name).ToList();
	}

	[Fact]
	public void RecordedNormalMatchSendsOverlayEventsFromServerEventsAndThePlayerInfo()
	{
		// The pooled setting is a bare key, stored with an empty value. "username=pilot" reappears
		// below as the gob info value.
		MainSimulation root = StartOnlineMatch("Normal", StringPool.GetString(-685586849), "username=pilot");
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(1, 10, "local", 0));
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(2, 20, "enemy", 1));
		Send(NetworkEvents.NetworkEvent.TeamBaseInitialise, new TeamBaseStateData(0, 0f, 0));
		Send(NetworkEvents.NetworkEvent.TeamBaseInitialise, new TeamBaseStateData(1, 0f, 0));
		Send(NetworkEvents.NetworkEvent.DestroyBaseCube, new CubeDestroyData(1, 80));
		Send(NetworkEvents.NetworkEvent.PlayerThreateningBase, new PlayerThreateningBaseData(2, 0));
		Send(NetworkEvents.NetworkEvent.TeamBaseCaptureStart, new TeamBaseStateData(1, 0.5f, 1));
		Send(NetworkEvents.NetworkEvent.TeamBaseFinalSectionComplete, new TeamBaseStateData(1, 1f, 3));
		Send(NetworkEvents.NetworkEvent.CurrentGameTime, new GameTimeData(60f));
		Send(NetworkEvents.NetworkEvent.PlayerThreateningBase, new PlayerThreateningBaseData(2, 0));
		// The clock is read after game time 60 arrives and before the kill, because the death
		// event's data must end with this time followed by a pooled suffix.
		float time = root.container.Build<GameClock>().GetTime();
		Send(NetworkEvents.NetworkEvent.ConfirmedKill, new ConfirmedKillData(1, 20));

		// Seven overlay events are compared by pooled name and in order; the two equal ids expect
		// the same event name twice in a row.
		Assert.Equal(new[] { -685578660, -685578660, -685578453, -685578316, -685578487, -685580211, -685578752 }.Select(StringPool.GetString), EventNames());
		string death = OwGameEventsDllWrapper.triggeredEvents.Last().data;
		Assert.Contains("enemy", death);
		Assert.EndsWith(time.ToString() + StringPool.GetString(-685580282), death);
		Assert.True(time > 0f);

		// Single(): exactly one set of player info has been committed by this point.
		List<OwGameEventsDllWrapper.InfoKey> info = OwGameEventsDllWrapper.committedInfo.Single();
		Assert.Contains(info, key => key.key == "gob" && key.value == "pilot");
		// Multi-valued info fields join their items with one pooled separator. Ids c1, w2, h3,
		// types Chassis, Wheel, Hover, levels 10, 25, 30 and movement kinds line up item by item.
		string separator = StringPool.GetString(-685632261);
		Assert.Contains(info, key => key.key == "goi" && key.value == string.Join(separator, "c1", "w2", "h3"));
		Assert.Contains(info, key => key.key == "goj" && key.value == string.Join(separator, "Chassis", "Wheel", "Hover"));
		Assert.Contains(info, key => key.key == "gok" && key.value == string.Join(separator, 10, 25, 30));
		Assert.Contains(info, key => key.key == "gol" && key.value == string.Join(separator, "NotMovement", "Wheel", "Hover"));
		Assert.Contains(info, key => key.key == "goy" && key.value == "Normal");

		// The last commit is a single key with value "7", so the second update, with 8, is
		// expected to commit nothing new.
		root.container.Build<ArmouryService>().UpdatePlayerLevel(7);
		root.container.Build<ArmouryService>().UpdatePlayerLevel(8);
		Assert.Equal("7", OwGameEventsDllWrapper.committedInfo.Last().Single().value);
	}

	[Fact]
	public void TheMatchsItemLoaderProcessesTheBackendsEntries()
	{
		MainSimulation root = StartOnlineMatch("Ranked");
		// The keys c1, w2 and h3 come from the backend started in StartOnlineMatch, in that order.
		Assert.Equal(new[] { "c1", "w2", "h3" }, root.container.Build<ItemLoaderComponent>().entriesById.Keys);
	}

	[Fact]
	public void LeavingTheRecordedMatchThroughThePauseMenuStopsItsOverlayEvents()
	{
		StartOnlineMatch("Normal", StringPool.GetString(-685586849));
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(1, 10, "local", 0));
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(2, 20, "enemy", 1));
		// Events sent so far are counted; after leaving through the pause menu, the later kill
		// must add none.
		int sent = OwGameEventsDllWrapper.triggeredEvents.Count;

		// Escape, then two frames; Confirm is signalled from the PauseMenu transform, and two more
		// frames let the leave take effect.
		Input.PressKey(KeyCode.Escape);
		PlayerLoop.RunFrames(2);
		new SignalChain(GameObject.Find("PauseMenu").transform).Send(ButtonType.Confirm);
		PlayerLoop.RunFrames(2);
		Send(NetworkEvents.NetworkEvent.ConfirmedKill, new ConfirmedKillData(1, 20));

		Assert.Equal(sent, OwGameEventsDllWrapper.triggeredEvents.Count);
	}

	[Fact]
	public void DefendTheBaseBonusRequestGoesOutWhenItsTimerRunsOutOrThePlayerLeaves()
	{
		MainSimulation root = StartOnlineMatch("Normal");
		// Two cube hits with the flag false yield 2 for id 40; the request for that first
		// accumulation goes out on the next frame.
		DefendTheBaseBonusAccumulator bonuses = root.container.Build<DefendTheBaseBonusAccumulator>();
		bonuses.EnableAccumulation();
		FasterList<Cube> hits = new FasterList<Cube>();
		hits.Add(new Cube());
		hits.Add(new Cube());
		Assert.Equal(2u, bonuses.AccumulateBonuses(40, hits, false));

		PlayerLoop.RunFrame();
		Assert.Contains("DefendTheBaseBonusRequest", server.received);
		server.received.Clear();
		bonuses.AccumulateBonuses(41, hits, false);
		// fixedDeltaTime is 0.02, so 4 s is 200 frames and no request has gone out yet. Another
		// 1.5 s, 75 frames or 5.5 s in all, passes the timer, and the request appears.
		PlayerLoop.RunFrames((int)(4f / Time.fixedDeltaTime));
		Assert.DoesNotContain("DefendTheBaseBonusRequest", server.received);
		PlayerLoop.RunFrames((int)(1.5f / Time.fixedDeltaTime));
		Assert.Contains("DefendTheBaseBonusRequest", server.received);

		server.received.Clear();
		// A third accumulation whose timer is still running; leaving through the pause menu must
		// send its request within the next two frames.
		bonuses.AccumulateBonuses(42, hits, false);
		Input.PressKey(KeyCode.Escape);
		PlayerLoop.RunFrames(2);
		new SignalChain(GameObject.Find("PauseMenu").transform).Send(ButtonType.Confirm);
		PlayerLoop.RunFrames(2);
		Assert.Contains("DefendTheBaseBonusRequest", server.received);
	}

	[Theory]
	[InlineData("Normal")]
	[InlineData("Pit")]
	public void CountdownToTheStartShowsUntilTheMatchClockStarts(string mode)
	{
		// vsd is a bare setting. After TimeToGameStart 30 plus 76 frames, about 1.5 s have passed,
		// leaving roughly 28.5 s. The label, in whole seconds, reads 29, and Find returns no
		// GameTimer yet.
		StartOnlineMatch(mode, "vsd");
		Send(NetworkEvents.NetworkEvent.TimeToGameStart, new GameTimeData(30f));
		PlayerLoop.RunFrames(75);
		Assert.Equal("29", GameObject.Find("LobbyGameStartView").GetComponent<LobbyGameStartView>().timerLabel.text);
		Assert.Null(GameObject.Find("GameTimer"));

		// Game time 125 ends the countdown and shows as 2:05, since 125 = 2 × 60 + 5.
		Send(NetworkEvents.NetworkEvent.CurrentGameTime, new GameTimeData(125f));
		Assert.Null(GameObject.Find("LobbyGameStartView"));
		Assert.Equal("2:05", GameObject.Find("GameTimer").GetComponent<GameTimer>().timeLabel.text);
	}

	[Fact]
	public void PitPlayerDeathRunsLootRoundsUntilTheLootIsEmpty()
	{
		// Same flow in Pit: a victim registers, scores, and is killed. Three frames then let the
		// loot rounds run before the heal reward (target 30) and the victim's dead state (3) are
		// checked.
		MainSimulation root = StartOnlineMatch("Pit");
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(3, 30, "victim", 2));
		Send(NetworkEvents.NetworkEvent.UpdateGameScore, new GameScoreData(2, 5));
		Send(NetworkEvents.NetworkEvent.ConfirmedKill, new ConfirmedKillData(1, 30));
		PlayerLoop.RunFrames(3);

		HealSelfResponseData reward = root.container.Build<MatchState>().healResponse;
		Assert.Equal(30, reward.targetId);
		Assert.False(root.container.Build<TargetQuery>().IsAlive(TargetType.Player, 3));
	}

	/// <summary>Gives the registered machine a collider on the layer and one cube at grid cell 0.</summary>
	static Cube PlaceMachine(MainSimulation root, int machineId, Vector3 position)
	{
		// Machines are looked up by the second registration number, for example 50 for the machine
		// registered as 5.
		GameObject machine = root.container.Build<TargetLocator>().GetTarget(TargetType.Player, machineId);
		machine.layer = GameLayers.PlayerMachine;
		machine.transform.position = position;
		machine.AddComponent<BoxCollider>().center = new Vector3(1f, 1f, 1f);
		DamageArea grid = root.container.Build<ExplosionDataProvider>().GetBallisticNumbers(TargetType.Player, machineId);
		// A 2×2×2 grid whose only cube sits at cell (0,0,0); that cube is what a hit on the
		// machine is expected to resolve to.
		grid.SetGridSize(2, 2, 2);
		Cube cube = new Cube();
		grid.PlaceCube(new Byte3(0, 0, 0), cube, new GameObject("Cube").AddComponent<CubeInstance>().gameObject);
		return cube;
	}

	[Fact]
	public void TargetFinderFindsTheHitCubeOfEachMachineInsideTheSphere()
	{
		MainSimulation root = StartOnlineMatch("Normal");
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(5, 50, "near", 0));
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(6, 60, "far", 1));
		Cube near = PlaceMachine(root, 50, new Vector3(10f, 0f, 0f));
		PlaceMachine(root, 60, new Vector3(40f, 0f, 0f));

		// The near machine is at x 10 with a unit box centred at (11,1,1), so its nearest face is
		// x 10.5, level with the origin in y and z. That gives the asserted distance 10.5, inside
		// radius 20. The far box starts at 40.5, outside it.
		TargetFinder.SearchQuery query = new TargetFinder.SearchQuery();
		query.Origin = new Vector3(0f, 0.5f, 0.5f);
		query.Radius = 20f;
		TargetFinder.SearchInputs inputs = new TargetFinder.SearchInputs();
		inputs.TargetIndex = root.container.Build<TargetLocator>();
		inputs.RigidbodyLookup = root.container.Build<CoreLocator>();
		inputs.BalanceLookup = root.container.Build<ExplosionDataProvider>();
		TargetFinder.SearchResults results = new TargetFinder.SearchResults();
		TargetFinder.FindTargets(query, inputs, ref results);

		Assert.Equal(new[] { 50 }, results.PlayerTargets.Keys);
		Assert.Same(near, results.PlayerTargets[50].Target);
		Assert.Equal(10.5f, results.PlayerTargets[50].Distance, 3);
	}

	[Fact]
	public void PlayerUnitResolvesTheMachineRaycastAndBodyOfARegisteredPlayer()
	{
		MainSimulation root = StartOnlineMatch("Normal");
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(1, 10, "local", 0));
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(4, 40, "mate", 0));
		GameObject machine = root.container.Build<TargetLocator>().GetTarget(TargetType.Player, 40);

		// The unit is built with 4 while the machine object is fetched by 40; both come from the
		// same registration.
		PlayerUnit unit = new PlayerUnit(4, root.container.Build<CoreLocator>(), root.container.Build<WeaponRaycastContainer>(), root.container.Build<CoreRegistry>(), root.container.Build<ScoreCalculator>());
		Assert.Same(machine.GetComponent<Rigidbody>(), unit.GetBody());
		Assert.Same(machine.GetComponent<WeaponRaycast>(), unit.GetRaycast());
		Assert.True(unit.IsEnabled());
		Assert.True(unit.IsHighlighted());
	}

	[Fact]
	public void HitboxTrackerPacksTheFirstActiveBodyWithTheAimPoint()
	{
		MainSimulation root = StartOnlineMatch("Normal");
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(7, 70, "a", 0));
		Send(NetworkEvents.NetworkEvent.RegisterNewMachine, new MachineRegistrationData(8, 80, "b", 0));
		Rigidbody hidden = root.container.Build<CoreLocator>().GetRigidBody(TargetType.Player, 70);
		Rigidbody shown = root.container.Build<CoreLocator>().GetRigidBody(TargetType.Player, 80);
		// The first body is deactivated, so the payload must be built from the second: its x (3)
		// opens the payload and the aim point's z (9) sits at byte 48. After Disable, no payload
		// is built.
		hidden.gameObject.SetActive(false);
		shown.transform.position = new Vector3(3f, 4f, 5f);
		HitboxTracker tracker = root.container.Build<HitboxTracker>();
		tracker.Weapon = root.container.Build<WeaponRaycastContainer>().GetWeaponRaycast(80);
		tracker.Weapon.aimPoint = new Vector3(0f, 0f, 9f);
		tracker.Bodies.Add(new BodyEntry { body = hidden });
		tracker.Bodies.Add(new BodyEntry { body = shown });

		byte[] payload = tracker.BuildPayload();
		Assert.Equal(3f, BitConverter.ToSingle(payload, 0));
		Assert.Equal(9f, BitConverter.ToSingle(payload, 48));
		tracker.Disable();
		Assert.Null(tracker.BuildPayload());
	}
}
