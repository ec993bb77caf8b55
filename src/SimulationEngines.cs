// Engines, components, tickables and framework listeners that the match composition root only creates,
// registers and adds; their work is not in this fragment.

using Svelto.Context;
using Svelto.ES;
using Svelto.Ticker;

/// <summary>
/// The engines from here to NetworkSyncEngine implement only IEngine, so an engine root can take
/// them but they have no tick hook.
/// </summary>
internal sealed class AIControlEngine : IEngine
{
}

internal sealed class CameraEngine : IEngine
{
}

internal sealed class CollisionTrigger : IEngine
{
}

internal sealed class MachineVisibilityEngine : IEngine
{
}

internal sealed class NetworkDamageEngine : IEngine
{
}

internal sealed class NetworkSyncEngine : IEngine
{
}

/// <summary>
/// From here to WeaponFireEngine each class is both an engine and an ITickable, so the ticker calls
/// Tick each frame with the elapsed seconds in deltaSec.
/// </summary>
internal sealed class FirstPersonInputProcessor : IEngine, ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class FurnaceHeatDisplayEngine : IEngine, ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class HealthBarEngine : IEngine, ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class ImpostorEngine : IEngine, ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class MachineMovementEngine : IEngine, ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class ProjectileEngine : IEngine, ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class TeamScoreEngine : IEngine, ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class WeaponFireEngine : IEngine, ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

/// <summary>
/// Ticks each frame and also hears the framework's lifecycle: OnFrameworkInitialized runs once the
/// context is set up, and OnFrameworkDestroyed runs when it is torn down.
/// </summary>
internal sealed class CachePopulationManager : IEngine, ITickable, IWaitForFrameworkInitialization, IWaitForFrameworkDestruction
{
	public void Tick(float deltaSec)
	{
	}

	public void OnFrameworkInitialized()
	{
	}

	public void OnFrameworkDestroyed()
	{
	}
}

/// <summary>
/// IPhysicallyTickable puts it on the physics step, so PhysicsTick runs at the fixed physics rate
/// rather than once per rendered frame.
/// </summary>
internal sealed class ReinforcementSockets : IEngine, IPhysicallyTickable
{
	public void PhysicsTick(float deltaSec)
	{
	}
}

/// <summary>
/// Both an engine and a component, and ticked on both the frame and the physics step, so each hook
/// must cope with running at a different rate from the other.
/// </summary>
internal sealed class MachinesHeightObserver : IEngine, IComponent, ITickable, IPhysicallyTickable
{
	public void Tick(float deltaSec)
	{
	}

	public void PhysicsTick(float deltaSec)
	{
	}
}

/// <summary>
/// The classes from here to NetchanWeaponModeDecoder implement IComponent; the last two are also
/// ticked, one each frame and one on the physics step.
/// </summary>
internal sealed class BackgroundSceneController : IComponent
{
}

internal sealed class OWRunCollectedPackageHUD : IComponent
{
}

internal sealed class CubeScanFeedbackHandler : IComponent, ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class NetchanWeaponModeDecoder : IComponent, IPhysicallyTickable
{
	public void PhysicsTick(float deltaSec)
	{
	}
}

/// <summary>
/// From here to TowerService each class is only an ITickable, so the ticker runs it without it
/// being added to an engine root.
/// </summary>
internal sealed class AdapterCollisionsSharedData : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class AnalyticsEngine : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class CrownFeedbackService : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class CubeSelectionGameController : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class HaloEffectController : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class JumpCubeHUDController : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class MachineUnsafeBuildCheck : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class NetworkSelectionInfoFactory : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class OWPickupDisplayService : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class PaintModeGameController : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class ProgressionService : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class ShotgunFiringFactory : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class SmallAsteroidSpawnThresholdSystem : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class StatsOwnerEliminatedSystem : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class TouchInputDataFactory : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

internal sealed class TowerService : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}

/// <summary>
/// These two test classes are ticked both each frame and on each physics step.
/// </summary>
internal sealed class ShootingLogicTest : ITickable, IPhysicallyTickable
{
	public void Tick(float deltaSec)
	{
	}

	public void PhysicsTick(float deltaSec)
	{
	}
}

internal sealed class WeaponTest : ITickable, IPhysicallyTickable
{
	public void Tick(float deltaSec)
	{
	}

	public void PhysicsTick(float deltaSec)
	{
	}
}

/// <summary>
/// OWRunTimeDataCalculator and ServerRpcManager hear only framework initialization and are never
/// ticked.
/// </summary>
internal sealed class OWRunTimeDataCalculator : IWaitForFrameworkInitialization
{
	public void OnFrameworkInitialized()
	{
	}
}

internal sealed class ServerRpcManager : IWaitForFrameworkInitialization
{
	public void OnFrameworkInitialized()
	{
	}
}

/// <summary>
/// These three hear both framework initialization and destruction, so setup done in
/// OnFrameworkInitialized can be undone in OnFrameworkDestroyed.
/// </summary>
internal sealed class CachedWeaponData : IWaitForFrameworkInitialization, IWaitForFrameworkDestruction
{
	public void OnFrameworkInitialized()
	{
	}

	public void OnFrameworkDestroyed()
	{
	}
}

internal sealed class EntitiesManager : IWaitForFrameworkInitialization, IWaitForFrameworkDestruction
{
	public void OnFrameworkInitialized()
	{
	}

	public void OnFrameworkDestroyed()
	{
	}
}

internal sealed class LayerManager : IWaitForFrameworkInitialization, IWaitForFrameworkDestruction
{
	public void OnFrameworkInitialized()
	{
	}

	public void OnFrameworkDestroyed()
	{
	}
}

/// <summary>
/// Implements no framework interface, so neither an engine root nor a ticker can take it through
/// those contracts.
/// </summary>
internal sealed class LastMementoModifierEngine
{
}
