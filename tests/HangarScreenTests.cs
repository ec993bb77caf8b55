/*
 * Exercises hangar screens beyond the garage (the tech tree, the welcome screen, the last-battle
 * score and the reward slot) and shop-data loading in an online match. It uses the same fresh
 * world per test as the garage tests. StartHangar puts a Probe under the scene before the context
 * is added, so the context injects the reward slot presenter and garage controller into it. This
 * lets tests reach objects the UI does not show. Backend screen fields set before the scene starts
 * decide what each screen receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Backend;
using GameServerStandIn;
using Mothership;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.SignalChain;
using UnityEngine;
using Xunit;

[Collection("World")]
public class HangarScreenTests : IDisposable
{
	sealed class Probe : MonoBehaviour
	{
		/// <summary>
		/// Filled by injection because the probe sits under the scene when its context is added.
		/// </summary>
		[Inject] internal RewardSlotPresenter rewardSlot { get; set; }
		[Inject] internal GarageController garage { get; set; }
	}

	sealed class ContextProbe : MonoBehaviour
	{
		[Inject] internal IEntitySystemContext context { get; set; }
	}

	readonly PlayerBackend backend;

	public HangarScreenTests()
	{
		PlayerLoop.Clear();
		backend = PlayerBackend.Start();
	}

	public void Dispose()
	{
		PlayerLoop.Clear();
	}

	/// <summary>Starts the hangar scene as the host does, with a probe under its context, and runs its first frames.</summary>
	static Probe StartHangar()
	{
		GameObject scene = new GameObject("MainHangar");
		Probe probe = new GameObject("Probe").AddComponent<Probe>();
		probe.transform.SetParent(scene.transform);
		// The context is added last so the probe is already in the hierarchy when it is set up.
		scene.AddComponent<UnityContext<MainHangar>>();
		PlayerLoop.RunFrames(2);
		return probe;
	}

	static void Click(string button)
	{
		GameObject.Find(button).SendMessage("OnClick");
	}

	static string[] Texts(string label)
	{
		return PlayerLoop.objects.Where(go => go.name == label && go.activeInHierarchy).Select(go => go.GetComponent<UILabel>().text).ToArray();
	}

	/// <summary>The state object each cube shows, in the order they were built.</summary>
	static string[] States()
	{
		// Each cube shows its state through an object with a TechTreeItemState; its name is the
		// state, and creation order gives the cube's position.
		return PlayerLoop.objects.Where(go => go.activeInHierarchy && go.GetComponent<TechTreeItemState>() != null).Select(go => go.name).ToArray();
	}

	static string Countdown(int h, int m, int s)
	{
		string format = StringPool.GetString(-685582760);
		string separator = StringPool.GetString(-685616991);
		// Formats each of hours, minutes and seconds with the same pooled format and joins them
		// with the pooled separator.
		return h.ToString(format) + separator + m.ToString(format) + separator + s.ToString(format);
	}

	[Fact]
	public void TheTechTreeShowsItsCubesInTheirStatesAndAnExpiringOfferTurnsItsCubeNonPremium()
	{
		// A 2.5 s offer reads 2 seconds at first, drops by one after 60 frames, and after 100 more
		// has expired. The first cube's state is then rebuilt as nonPremiumState at the end, so
		// every other state moves up one place.
		backend.screens.techTree[0].offerSeconds = 2.5f;
		StartHangar();
		Click("TechTreeButton");

		Assert.Equal(new[] { "Light Cube", "Wheel", "Laser", "Thruster", "Rotor" }, Texts("nameLabel"));
		Assert.Equal(new[] { "unlockableState", "lockedState", "nonPremiumState", "purchasedState", "playerLevelLockedState" }, States());
		Assert.Equal("10", Texts("playerLevelRequired").Last());
		Assert.Equal(Countdown(0, 0, 2), Texts("premiumCountdown")[0]);
		PlayerLoop.RunFrames(60);
		Assert.Equal(Countdown(0, 0, 1), Texts("premiumCountdown")[0]);

		PlayerLoop.RunFrames(100);
		Assert.Equal(new[] { "lockedState", "nonPremiumState", "purchasedState", "playerLevelLockedState", "nonPremiumState" }, States());
		Click("TechTreeButton");
		Assert.Null(GameObject.Find("TechTree"));
	}

	[Fact]
	public void TheTechTreesOfferRunsDownAcrossLoadsToZero()
	{
		// A 0.5 s offer is read three times, with 100 ms and then 500 ms of real time between
		// reads.
		backend.screens.techTree[0].offerSeconds = 0.5f;
		List<float> left = new List<float>();
		foreach (int wait in new[] { 100, 500, 0 })
		{
			new HangarServiceRequestFactory().Create<LoadTechTreeRequest>().SetAnswer(new ServiceAnswer<TechTreeCubeData[]>(cubes => left.Add(cubes[0].offerSeconds))).Execute();
			System.Threading.Thread.Sleep(wait);
		}

		// After about 0.1 s the second read must be at least 0.05 below the first and above 0.01;
		// after about 0.6 s it reads exactly 0, never a negative value.
		Assert.InRange(left[1], 0.01f, left[0] - 0.05f);
		Assert.Equal(0f, left[2]);
	}

	[Fact]
	public void TheWelcomeScreenOpensOnceTheBackendSaysToWelcomeThePlayer()
	{
		backend.screens.welcome = true;
		StartHangar();

		Assert.NotNull(GameObject.Find("WelcomeScreen"));
	}

	[Fact]
	public void AWelcomeAnswerHeldPastFifteenSecondsShowsTheTimeoutError()
	{
		backend.screens.welcome = true;
		// Holding this request keeps the loading screen up, so the timeout can run out.
		backend.Hold("GET_IS_FIRST_BATTLE");
		StartHangar();
		Assert.NotNull(GameObject.Find("WelcomeScreenLoading"));

		PlayerLoop.RunFrames(740);
		Assert.Null(GameObject.Find("ErrorDialog"));
		// The error appears between frame 740 and frame 760.
		PlayerLoop.RunFrames(20);

		Assert.Equal("CONNECTION_TIMEOUT: CONNECTION_TIMEOUT", GameObject.Find("ErrorDialog").GetComponent<UILabel>().text);
		Assert.Null(GameObject.Find("WelcomeScreenLoading"));
		// On timeout both the loading screen and the welcome screen are removed.
		Assert.Null(GameObject.Find("WelcomeScreen"));
	}

	[Fact]
	public void TheLastBattleScoreScreenShowsTheScoreRange()
	{
		StartHangar();

		Assert.Equal(new[] { "3" }, Texts("fromLabel"));
		Assert.Equal(new[] { "5" }, Texts("toLabel"));
	}

	[Fact]
	public void SelectingABayRaisesTheRewardEventsTheCodeMapsAndDismissingClearsTheFlag()
	{
		Probe probe = StartHangar();
		List<string> events = new List<string>();
		probe.rewardSlot.AddRewarded(() => events.Add("rewarded"));
		probe.rewardSlot.AddUnrewarded(() => events.Add("unrewarded"));
		probe.rewardSlot.AddActivated(() => events.Add("activated"));

		// Selecting bay 1 and then bay 0 must raise rewarded, unrewarded and activated, in that
		// order.
		foreach (uint bay in new uint[] { 1u, 0u })
		{
			Click("GarageButton");
			PlayerLoop.RunFrames(1);
			new SignalChain(GameObject.Find("GarageView").transform).Send(bay);
			PlayerLoop.RunFrames(1);
			new SignalChain(GameObject.Find("GarageView").transform).Send(ButtonType.SelectRobot);
			PlayerLoop.RunFrames(1);
		}
		Assert.True(probe.garage.CanBeRewarded());
		// The flag is still raised before dismissal, and Dismiss clears it.
		probe.rewardSlot.Dismiss();

		Assert.Equal(new[] { "rewarded", "unrewarded", "activated" }, events);
		Assert.False(probe.garage.CanBeRewarded());
	}

	[Fact]
	public void AnOnlineNormalMatchLoadsTheShopData()
	{
		// Config keeps its settings in a private static field, written here by reflection; the
		// finally sets it back to null so later tests start without settings.
		FieldInfo settings = typeof(Config).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Static);
		settings.SetValue(null, new Dictionary<string, string> { { "online", "" }, { "mode", "Normal" } });
		// The server is given the name of every NetworkEvent.
		GameServer.Listen(GameServer.DefaultPort, Enum.GetNames(typeof(NetworkEvents.NetworkEvent)));
		try
		{
			GameObject scene = new GameObject("MainSimulationMultiplayer");
			new GameObject("PauseMenu").AddComponent<PauseMenuWidgetSimulation>().transform.SetParent(scene.transform);
			ContextProbe probe = new GameObject("Probe").AddComponent<ContextProbe>();
			probe.transform.SetParent(scene.transform);
			scene.AddComponent<UnityContext<MainSimulationMultiplayer>>();
			PlayerLoop.RunFrames(2);

			Assert.Equal(1, PlayerBackend.Instance.screens.shopDataLoads);
			// The loader comes from the match root's container; its prices must equal the
			// backend's shop data, loaded exactly once.
			Assert.Equal(PlayerBackend.Instance.screens.shop, ((MainSimulation)probe.context).container.Build<ShopDataLoader>().GetShopData().prices);
		}
		finally
		{
			GameServer.Close();
			settings.SetValue(null, null);
		}
	}
}
