// Cube, machine, weapon and world services that the match composition root only binds or builds.

internal sealed class AnalyticsPacker
{
}

/// <summary>
/// Empty body: no fields or methods, so an instance carries no state of its own.
/// </summary>
internal sealed class ArmMachines
{
}

internal sealed class BackendStatisticCatalogLoader
{
}

internal sealed class BlockChassisManager
{
}

internal sealed class BlockInputDataFactory
{
}

internal sealed class BlockRepairDetectionSystem
{
}

internal sealed class BlockUpCounterHandler
{
}

internal sealed class CameraRaycastingService
{
}

internal sealed class CollectableCubeManager
{
}

internal sealed class ColliderEntityProvider
{
}

internal sealed class CubeDestructionObserver
{
}

internal sealed class CubeHoverManager
{
}

/// <summary>
/// Declares no collection or counter, so an instance stores no pooled cubes.
/// </summary>
internal sealed class CubePoolManager
{
}

internal sealed class CubeScanDataItemFactory
{
}

internal sealed class CubeTypeAssetCatalog
{
}

internal sealed class CubeTypeConfigs
{
}

internal sealed class DamageDistributor
{
}

internal sealed class DrillSerializationService
{
}

internal sealed class DualWeaponModeController
{
}

internal sealed class ELaserModeController
{
}

internal sealed class EnemyBehaviourSPEvaluationService
{
}

internal sealed class EnemyChallengeReinforcementManager
{
}

internal sealed class EnergySystem
{
}

/// <summary>
/// Shares nothing with EnergySystem: neither derives from the other, and both are sealed and empty,
/// so one cannot stand in for the other where a type is bound.
/// </summary>
internal sealed class EnergySystem_MP
{
}

internal sealed class ExplosionFactory
{
}

internal sealed class FrustumCuller
{
}

/// <summary>
/// Declares no collection or counter, so an instance stores no pooled objects; it is a separate
/// type from Unity's GameObject.
/// </summary>
internal sealed class GameObjectPool
{
}

/// <summary>
/// Has no fields, so two instances differ only by reference.
/// </summary>
internal sealed class GameState
{
}

internal sealed class GenericCubeInfoFactory
{
}

internal sealed class GenericFurnaceInfoFactory
{
}

internal sealed class GravityDeserializationService
{
}

internal sealed class GroundHeight
{
}

internal sealed class GroundPresentationUpdateService
{
}

internal sealed class HandleSplitMachineSystem
{
}

internal sealed class HarvestModel
{
}

internal sealed class HeatModel
{
}

/// <summary>
/// Its implicit public parameterless constructor lets any caller create instances and meets
/// Singleton&lt;T&gt;'s new() constraint, which would keep one shared copy.
/// </summary>
internal sealed class InputTickPackerSingleton
{
}

internal sealed class KeyInputDataFactory
{
}

internal sealed class MachineCollectionModel
{
}

internal sealed class MachineEntityHandleService
{
}

/// <summary>
/// This flying factory and the ground factory below are separate sealed types with no common base
/// besides object.
/// </summary>
internal sealed class MachineFlyingMovementEntityFactory
{
}

internal sealed class MachineGroundMovementEntityFactory
{
}

internal sealed class MachineSlowDownLogic
{
}

internal sealed class MachineSpeedDataRetriever_MP
{
}

internal sealed class MachineSupplyFactory
{
}

internal sealed class MemoryItemFactory
{
}

internal sealed class OcclusionRaycastService
{
}

/// <summary>
/// Unrelated by type to BlockRepairDetectionSystem; each is sealed and has no members.
/// </summary>
internal sealed class OWBlockRepairTracker
{
}

internal sealed class OWHumanPlayerStats
{
}

/// <summary>
/// Derives only from object, not MonoBehaviour as SuspensionLookAt does, so it is created with new
/// rather than added to a GameObject as a component.
/// </summary>
internal sealed class OWRunClockBehaviour
{
}

internal sealed class OWRunClockSystem
{
}

internal sealed class PaintModeTypeObserver
{
}

internal sealed class PatternCatalog
{
}

internal sealed class PerformanceControllerRoot
{
}

internal sealed class PickUpCollectionEvaluationService
{
}

internal sealed class PlayerDataViewDataSerializationService
{
}

internal sealed class PowerUpStateController
{
}

internal sealed class ProjectileExplosionMonitor
{
}

internal sealed class ProjectileHelper
{
}

internal sealed class R1ReinforcementSocket
{
}

internal sealed class RankPlateNetworkSerializationService
{
}

internal sealed class RaycastSerializationService
{
}

internal sealed class RcController
{
}

internal sealed class ReinforcementManager
{
}

internal sealed class RethrowingDropController
{
}

internal sealed class RewindViewportController
{
}

internal sealed class SelectedCubesFactory
{
}

/// <summary>
/// Declares no creation method, so it builds nothing; an instance comes only from its own implicit
/// constructor.
/// </summary>
internal sealed class SelectionInfoFactory
{
}

internal sealed class ShieldEntityViewManager
{
}

internal sealed class SmallAsteroidBreakdownService
{
}

internal sealed class SpawnEventSource
{
}

internal sealed class TargetingSystem
{
}

internal sealed class TaskScanRunner
{
}

internal sealed class TurretAimingService
{
}

internal sealed class VisibleOnScreenManager
{
}

/// <summary>
/// Has no methods, so an instance computes no zoom value itself.
/// </summary>
internal sealed class ZoomCalculator
{
}
