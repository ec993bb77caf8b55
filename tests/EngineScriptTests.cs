using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fabric;
using Svelto.Context;
using Svelto.IoC.Extensions.Context;
using Svelto.SignalChain;
using UnityEngine;
using Xunit;

[Collection("World")]
public class EngineScriptTests : IDisposable
{
	/// <summary>
	/// Clear also resets Time and Input, so each test counts frames and game time from zero.
	/// </summary>
	public EngineScriptTests()
	{
		PlayerLoop.Clear();
	}

	public void Dispose()
	{
		PlayerLoop.Clear();
	}

	/// <summary>
	/// A fresh container per test keeps bindings from one test out of the next.
	/// </summary>
	static ContextContainer NewContainer()
	{
		return new ContextContainer(new SvelteContextNotifer());
	}

	[Fact]
	public void WeatherSetterSetsTheSceneWeatherAndTheSwitcherEmitsOnlyForSnow()
	{
		// The switcher's particles start off. After one frame the setter's snow has switched them
		// on, and clear switches them off. Once the switcher is destroyed, a later snow no longer
		// reaches it.
		ContextContainer container = NewContainer();
		container.BindSelf<WeatherManager>();
		WeatherSwitcher switcher = new GameObject("snowfall").AddComponent<WeatherSwitcher>();
		ParticleSystem snow = switcher.particleSystem;
		snow.enableEmission = false;
		container.Inject(switcher);
		WeatherSetter setter = new GameObject("weather").AddComponent<WeatherSetter>();
		setter.weatherType = WeatherType.snow;
		container.Inject(setter);
		PlayerLoop.RunFrames(1);
		Assert.True(snow.enableEmission);
		container.Build<WeatherManager>().SetWeather(WeatherType.clear);
		Assert.False(snow.enableEmission);
		UnityEngine.Object.Destroy(switcher.gameObject);
		container.Build<WeatherManager>().SetWeather(WeatherType.snow);
		Assert.False(snow.enableEmission);
	}

	/// <summary>
	/// Builds body → wheel → collider, each parented with worldPositionStays false; the
	/// WheelGraphics goes on the middle object.
	/// </summary>
	static WheelGraphics NewWheel(out Rigidbody body, out WheelCollider collider)
	{
		body = new GameObject("machine").AddComponent<Rigidbody>();
		GameObject wheel = new GameObject("wheel");
		wheel.transform.SetParent(body.transform, false);
		collider = new GameObject("wheelCollider", typeof(WheelCollider)).GetComponent<WheelCollider>();
		collider.transform.SetParent(wheel.transform, false);
		return wheel.AddComponent<WheelGraphics>();
	}

	[Fact]
	public void WheelGraphicsPlacesTheWheelOnTheGroundSteersAndSpinsItAtTheCollidersRpm()
	{
		Rigidbody body;
		WheelCollider collider;
		GameObject ground = new GameObject("ground", typeof(BoxCollider));
		ground.layer = PhysicsLayers.dvw;
		ground.transform.position = new Vector3(0f, 0f, -1.1f);
		WheelGraphics wheel = NewWheel(out body, out collider);
		// 60 rpm for two 0.02 s frames is 1 turn a second × 0.04 s = 0.04 turn = 14.4 degrees, the
		// spin asserted below; 10 degrees of steer reaches the steering node unchanged.
		collider.rpm = 60f;
		collider.steerAngle = 10f;
		PlayerLoop.RunFrames(2);
		// Ground 0.6 below the axle: a 0.5 wheel on 0.3 of suspension drops 0.1 along -forward.
		Assert.Equal(new Vector3(0f, 0f, -0.1f), wheel.wheelVerticlePosition.position);
		Assert.Equal(10f, Quaternion.Angle(Quaternion.identity, wheel.steeringNode.localRotation), 3);
		Assert.Equal(60f, wheel.rpm);
		Assert.Equal(14.4f, Quaternion.Angle(Quaternion.identity, wheel.wheelToRotate.localRotation), 2);
		WheelSpinItem spin = new WheelSpinItem();
		spin.wheel = collider;
		spin.radius = 0.25f;
		// The expected sizeScale of 2 equals 0.5 / 0.25.
		spin.InitSpinning();
		Assert.Equal(2f, spin.sizeScale);
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void WheelGraphicsTakesRpmFromTheDistanceMovedForRemoteAndKinematicBodies(bool remote, bool kinematic)
	{
		Rigidbody body;
		WheelCollider collider;
		WheelGraphics wheel = NewWheel(out body, out collider);
		wheel.isRemotePlayer = remote;
		body.isKinematic = kinematic;
		collider.rpm = 500f;
		// The body starts 0.1 away in x before the frame; the expected result is about 95.49 rpm,
		// not the collider's 500.
		body.position = new Vector3(0.1f, 0f, 0f);
		PlayerLoop.RunFrames(1);
		// 0.1 in a 0.02 step is 5 per second; a 0.5 wheel turns 5 / pi times a second.
		Assert.Equal(5f / Mathf.PI * 60f, wheel.rpm, 2);
	}

	[Fact]
	public void WheelManagerDataCopiesItsTuningIntoWheelSettingsOnAwake()
	{
		GameObject prefab = new GameObject("wheelManager");
		WheelManagerData data = prefab.AddComponent<WheelManagerData>();
		data.torqueCurveType = InterpollationCurve.FastIncrease;
		data.maxSteeringAngle = 30f;
		data.steeringSpeed = 80f;
		// Instantiating the prefab runs Awake on the copy, which writes the static WheelSettings.
		// The torque curve is also expected as the acceleration curve, and
		// suspensionHeightReduction comes out as 2, though the test never sets it.
		UnityEngine.Object.Instantiate(prefab);
		Assert.Equal(InterpollationCurve.FastIncrease, WheelSettings.torqueCurveType);
		Assert.Equal(InterpollationCurve.FastIncrease, WheelSettings.accelerationCurveType);
		Assert.Equal(80f, WheelSettings.steeringSpeed);
		Assert.Equal(30f, WheelSettings.maxSteeringAngle);
		Assert.Equal(2f, WheelSettings.suspensionHeightReduction);
	}

	[Fact]
	public void RotateObjectTurnsTheChosenAxesBySpeedTimesTime()
	{
		GameObject spinner = new GameObject("spinner");
		// Added while inactive so that SetActive(true) enables it. 90 × 0.02 = 1.8 degrees, and
		// five such turns make the 9 around y.
		spinner.SetActive(false);
		rotateObject rotate = spinner.AddComponent<rotateObject>();
		rotate.rotateY = true;
		rotate.speed = 90f;
		spinner.SetActive(true);
		PlayerLoop.RunFrames(4);
		// Once on enable and once a frame: 5 x 90 x 0.02.
		Assert.Equal(new Vector3(0f, 9f, 0f), spinner.transform.eulerAngles);
	}

	[Fact]
	public void TrailFollowerStaysAtTheBodysCentreOfMassUntilCleared()
	{
		Rigidbody core = new GameObject("core").AddComponent<Rigidbody>();
		// The trail sits at the body's position plus the centre of mass (0,1,0). It moves to
		// (2,1,0) at once in SetTarget and to (5,1,0) after a frame, then stays there once the
		// target is cleared.
		core.centerOfMass = new Vector3(0f, 1f, 0f);
		core.position = new Vector3(2f, 0f, 0f);
		ProtoniumCoreTrailFollower trail = new GameObject("trail").AddComponent<ProtoniumCoreTrailFollower>();
		trail.SetTarget(core);
		Assert.Equal(new Vector3(2f, 1f, 0f), trail.transform.position);
		core.position = new Vector3(5f, 0f, 0f);
		PlayerLoop.RunFrames(1);
		Assert.Equal(new Vector3(5f, 1f, 0f), trail.transform.position);
		trail.ClearTarget();
		core.position = new Vector3(9f, 0f, 0f);
		PlayerLoop.RunFrames(1);
		Assert.Equal(new Vector3(5f, 1f, 0f), trail.transform.position);
	}

	[Fact]
	public void AmbienceTriggerPostsItsEventsWhenACharacterEntersAndLeaves()
	{
		GameObject region = new GameObject("playRegion");
		region.AddComponent<BoxCollider>().isTrigger = true;
		region.AddComponent<ROBOAudioFabricAmbTrigger>();
		GameObject crate = new GameObject("crate", typeof(BoxCollider));
		GameObject human = new GameObject("human", typeof(BoxCollider), typeof(CharacterMotorEx));
		human.transform.position = new Vector3(20f, 0f, 0f);
		// The human, which carries CharacterMotorEx, starts outside, enters the trigger at the
		// origin and leaves again together with the crate.
		PlayerLoop.RunFrames(1);
		human.transform.position = Vector3.zero;
		PlayerLoop.RunFrames(1);
		human.transform.position = new Vector3(20f, 0f, 0f);
		crate.transform.position = new Vector3(20f, 0f, 0f);
		PlayerLoop.RunFrames(1);
		List<string> posted = new List<string>();
		// Only postings made for the region object are compared, in full and in order.
		foreach (PostedEvent posting in EventManager.Instance.posted)
		{
			if (posting.parentGameObject == region)
				posted.Add(posting.ToString());
		}
		// The crate only counts when it leaves.
		Assert.Equal(new[] { "PlaySound Amb_IntoPlayRegion", "StopSound Amb_MasterTracks", "PlaySound Amb_MasterTracks", "StopSound Amb_IntoPlayRegion", "StopSound Amb_OutOfPlayRegion", "PlaySound Amb_MasterTracks", "StopSound Amb_IntoPlayRegion", "StopSound Amb_OutOfPlayRegion" }, posted);
	}

	[Fact]
	public void TheFirstQuitStartsAnOrderlyShutdownAndMakesTheNextQuitFinal()
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// The console is captured to read the shutdown lines. finally restores it and resets the
		// static finalQuit, so later tests start with a first quit again.
		Console.SetOut(log);
		try
		{
			new GameObject("quitListener").AddComponent<QuitListener>().SetQuitHandler(new QuitHandler());
			PlayerLoop.RunFrames(1);
			PlayerLoop.Quit();
			Assert.True(QuitListener.finalQuit);

			new GameObject("quitListener").AddComponent<QuitListener>().SetQuitHandler(new QuitHandler());
			PlayerLoop.RunFrames(1);
			PlayerLoop.Quit();
		}
		finally
		{
			Console.SetOut(console);
			QuitListener.finalQuit = false;
		}
		// Only lines starting with "Shut" count: "Shutting down" from the first quit and "Shut
		// down" from the second.
		Assert.Equal(new[] { "Shutting down", "Shut down" }, log.ToString().Split(Environment.NewLine).Where(line => line.StartsWith("Shut")));
	}

	[Fact]
	public void MaintenanceDialogRunsItsCloseActionOnQuitGame()
	{
		// Set to true first so that creating the dialog visibly releases the cursor.
		Screen.lockCursor = true;
		MaintenanceDialog dialog = new GameObject("maintenance").AddComponent<MaintenanceDialog>();
		Assert.False(Screen.lockCursor);
		int closed = 0;
		dialog.SetCloseAction(delegate { closed++; });
		dialog.SetBodyText("42");
		Assert.Equal("42", dialog.bodyText.text);
		GameObject button = new GameObject("quitButton");
		button.transform.SetParent(dialog.transform, false);
		// Close leaves the action unrun; only QuitGame calls it, once.
		new SignalChain(button.transform).Send(ButtonType.Close);
		Assert.Equal(0, closed);
		new SignalChain(button.transform).Send(ButtonType.QuitGame);
		Assert.Equal(1, closed);
	}

	[Fact]
	public void WidgetTestContextRunsBothNotificationsCommandsWithTheArgument1000()
	{
		TextWriter output = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			// Constructing the context runs both commands; the console text is compared exactly,
			// order and line ends included.
			new WidgetTestContext();
		}
		finally
		{
			Console.SetOut(output);
		}
		Assert.Equal("TestItNotification" + Environment.NewLine + "TestItNotificationDependency 1000" + Environment.NewLine, log.ToString());
	}

	sealed class CubeFactoryProbe : MonoBehaviour
	{
		/// <summary>
		/// Injected by the test-mode context on its parent scene, which is how the test reaches the
		/// cube factory.
		/// </summary>
		[Svelto.IoC.Inject]
		internal INetworkCubeFactory factory { get; set; }
	}

	[Fact]
	public void CubeFactoryBuildsTheSimulationCubeWithoutCollidersOrParticlesUnderTheFactoryParent()
	{
		// The simulation cube has a collider and a particle child. The built cube must have
		// neither, while the original still has its one BoxCollider.
		GameObject simulationCube = new GameObject("simulationCube", typeof(BoxCollider));
		new GameObject("sparks", typeof(ParticleSystem)).transform.SetParent(simulationCube.transform, false);
		GameObject prefab = new GameObject("cubePrefab");
		prefab.AddComponent<CubeInstance>().simulationCube = simulationCube;
		CubeTypeData cubeType = new CubeTypeData();
		cubeType.prefab = prefab;
		// Cube type 7 is registered in the static CubeTypeDatabase with a prefab pointing at that
		// simulation cube.
		CubeTypeDatabase.AddCubeTypeData(7u, cubeType);
		GameObject scene = new GameObject("scene");
		CubeFactoryProbe probe = new GameObject("probe").AddComponent<CubeFactoryProbe>();
		probe.transform.SetParent(scene.transform);
		scene.AddComponent<UnityContext<MainSimulationTestMode>>();

		// The injected INetworkCubeFactory is cast to ISimulationCubeFactory, so the same object
		// must implement both.
		GameObject cube = ((ISimulationCubeFactory)probe.factory).BuildCube(7u, new Vector3(1f, 2f, 3f), Quaternion.identity, TargetType.Player);

		Assert.Empty(cube.GetComponentsInChildren<Collider>());
		Assert.Empty(cube.GetComponentsInChildren<ParticleSystem>());
		Assert.Same(simulationCube, cube.GetComponent<CubeInstance>().simulationCube);
		Assert.Equal(new Vector3(1f, 2f, 3f), cube.transform.position);
		Assert.Same(Foundation.GetInstance().GetCubeFactoryTransform(), cube.transform.parent);
		Assert.Single(simulationCube.GetComponents<BoxCollider>());
	}
}
