/*
 * Checks the match scene roots, single-player AI and test mode. It covers startup, the pause menu
 * and game time, the teleport cooldown, the first-move hint, main-thread calls and teardown.
 * StartScene builds the scene as the host does, with a pause menu widget and a probe, and returns
 * the root context injected into the probe. Most tests then press keys and advance the loop. The
 * file also defines the "World" collection, which runs its test classes one at a time because they
 * share the global player loop and object lookups.
 */
using System;
using System.Linq;
using Fabric;
using Svelto.Context;
using Svelto.IoC;
using Svelto.SignalChain;
using UnityEngine;
using Xunit;

[CollectionDefinition("World", DisableParallelization = true)]
public class WorldCollection
{
}

[Collection("World")]
public class MatchTests : IDisposable
{
	sealed class ContextProbe : MonoBehaviour
	{
		[Inject]
		internal IEntitySystemContext context { get; set; }
	}

	/// <summary>
	/// Counts teardown callbacks; tests build it from the root's container so the framework calls
	/// it.
	/// </summary>
	sealed class TeardownProbe : IWaitForFrameworkDestruction
	{
		public int destroyed;

		public void OnFrameworkDestroyed()
		{
			destroyed++;
		}
	}

	public MatchTests()
	{
		PlayerLoop.Clear();
	}

	public void Dispose()
	{
		PlayerLoop.Clear();
	}

	/// <summary>Puts the match scene into the world as the host does: the pause menu's widget and a probe under Svelto's context.</summary>
	static MainSimulation StartScene<T>() where T : MainSimulation, new()
	{
		GameObject scene = new GameObject(typeof(T).Name);
		GameObject pauseMenu = new GameObject("PauseMenu");
		pauseMenu.transform.SetParent(scene.transform);
		pauseMenu.AddComponent<PauseMenuWidgetSimulation>();
		GameObject probe = new GameObject("Probe");
		probe.transform.SetParent(scene.transform);
		ContextProbe contextProbe = probe.AddComponent<ContextProbe>();
		scene.AddComponent<UnityContext<T>>();
		// The context is read without running any frames, so it is already injected once the
		// context component is added.
		return (MainSimulation)contextProbe.context;
	}

	/// <summary>Holds the key for a frame, then lets it go for a frame.</summary>
	static void Press(KeyCode key)
	{
		Input.PressKey(key);
		PlayerLoop.RunFrames(2);
	}

	[Fact]
	public void SinglePlayerRootStartsBuildsItsSceneTicksAndQuitsReachingTeardownListeners()
	{
		MainSimulation root = StartScene<MainSimulationSinglePlayerAI>();
		TeardownProbe teardown = root.container.Build<TeardownProbe>();
		PlayerLoop.RunFrame();
		// The scene object, named by a pooled string, exists after the first frame.
		Assert.NotNull(GameObject.Find(StringPool.GetString(-685587204)));

		Press(KeyCode.Escape);
		Assert.NotNull(GameObject.Find("PauseMenu"));

		PlayerLoop.Quit();
		// Quitting the loop calls the teardown listener exactly once.
		Assert.Equal(1, teardown.destroyed);
	}

	[Fact]
	public void TestModePauseMenuStopsGameTimeWhileOpenAndConfirmLeavesWithKeysForbidden()
	{
		StartScene<MainSimulationTestMode>();
		PlayerLoop.RunFrame();
		Assert.Null(GameObject.Find("PauseMenu"));

		Press(KeyCode.Escape);
		Assert.NotNull(GameObject.Find("PauseMenu"));
		float pausedAt = Time.time;
		PlayerLoop.RunFrames(3);
		// Game time stays frozen while the pause menu is open and moves on once it closes.
		Assert.Equal(pausedAt, Time.time);
		Press(KeyCode.Escape);
		Assert.Null(GameObject.Find("PauseMenu"));
		Assert.True(Time.time > pausedAt);

		Press(KeyCode.Escape);
		new SignalChain(GameObject.Find("PauseMenu").transform).Send(ButtonType.Cancel);
		Assert.Null(GameObject.Find("PauseMenu"));

		Press(KeyCode.Escape);
		// Confirm leaves the match, after which Escape no longer opens the menu.
		new SignalChain(GameObject.Find("PauseMenu").transform).Send(ButtonType.Confirm);
		Assert.Null(GameObject.Find("PauseMenu"));
		Press(KeyCode.Escape);
		Assert.Null(GameObject.Find("PauseMenu"));
	}

	[Fact]
	public void TestModeTeleportButtonGoesThroughTheCooldown()
	{
		MainSimulation root = StartScene<MainSimulationTestMode>();
		ITeleportCooldownController cooldown = root.container.Build<ITeleportCooldownController>();
		int attempts = 0;
		cooldown.OnTeleportAttemptStart += delegate { attempts++; };
		PlayerLoop.RunFrame();
		Press(KeyCode.Escape);

		new SignalChain(GameObject.Find("PauseMenu").transform).Send(ButtonType.Teleport);
		Assert.Null(GameObject.Find("PauseMenu"));
		Assert.Equal(1, attempts);
		Assert.Equal("UIButtonSelect", EventManager.Instance.posted.Last().eventName);
		// Right after the button the teleport is still allowed; after 130 frames it is not.
		Assert.True(cooldown.TeleportIsAllowed());

		PlayerLoop.RunFrames(130);
		Assert.False(cooldown.TeleportIsAllowed());
	}

	[Fact]
	public void FirstMovementKeyShowsTheFirstMoveHintOnce()
	{
		StartScene<MainSimulationTestMode>();
		PlayerLoop.RunFrame();
		Assert.DoesNotContain(PlayerLoop.objects, go => go.name == "FirstMoveHint");

		Press(KeyCode.W);
		Press(KeyCode.D);
		// Pressing W and then D must leave only one hint.
		Assert.Single(PlayerLoop.objects, go => go.name == "FirstMoveHint");
	}

	[Fact]
	public void MainThreadCallerRunsAPushedActionOnTheNextFrame()
	{
		StartScene<MainSimulationTestMode>();
		bool ran = false;
		MainThreadCaller.Instance.PushAction(delegate { ran = true; });
		// PushAction does not run the action at once; the next frame does.
		Assert.False(ran);

		PlayerLoop.RunFrame();
		Assert.True(ran);
	}
}
