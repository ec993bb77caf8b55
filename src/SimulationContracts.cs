// Contracts that the match composition root binds, with the implementations it binds them to; their
// work is not in this fragment.

using Svelto.ES;

/// <summary>
/// Implemented by the four cheat handler classes that follow, so a binding can pick any one of them
/// for this contract.
/// </summary>
internal interface CheatManager
{
}

internal sealed class CheatHandler_MP : CheatManager
{
}

internal sealed class CheatHandler_Pit : CheatManager
{
}

internal sealed class CheatHandler_SP : CheatManager
{
}

internal sealed class CheatHandler_SP_AIOnly : CheatManager
{
}

/// <summary>
/// IPhotoModeComponent, IBattleStatsModeComponent and ISpectatorManager extend the Svelto.ES
/// IComponent, so their implementations count as components; the camera and input mode contracts
/// below do not.
/// </summary>
internal interface IPhotoModeComponent : IComponent
{
}

internal sealed class PhotoModeComponent : IPhotoModeComponent
{
}

internal interface IBattleStatsModeComponent : IComponent
{
}

internal sealed class BattleStatsModeComponent : IBattleStatsModeComponent
{
}

internal interface ISpectatorManager : IComponent
{
}

internal sealed class SpectatorManagerComponent : ISpectatorManager
{
}

internal interface ICameraModeComponent
{
}

internal sealed class CameraModeComponent : ICameraModeComponent
{
}

internal interface IInputModeComponent
{
}

internal sealed class InputModeComponent : IInputModeComponent
{
}

internal interface IEnergyModel
{
}

internal sealed class EnergyModel : IEnergyModel
{
}

internal interface ITeamSetup
{
}

internal sealed class TeamSetup : ITeamSetup
{
}

internal interface IGroundModel
{
}

internal sealed class GroundModel : IGroundModel
{
}

/// <summary>
/// Has two implementations, LeaderboardsEvaluationService and the offline one, so a composition
/// root binds whichever fits the match.
/// </summary>
internal interface ILeaderboardsEvaluationService
{
}

internal sealed class LeaderboardsEvaluationService : ILeaderboardsEvaluationService
{
}

internal sealed class OfflineLeaderboardsEvaluationService : ILeaderboardsEvaluationService
{
}

internal interface IMachineReviveService
{
}

internal sealed class MachineReviveService : IMachineReviveService
{
}

internal interface ICloakSystem
{
}

internal sealed class CloakSystem : ICloakSystem
{
}

internal interface IMachineSplitter
{
}

internal sealed class MachineSplitter : IMachineSplitter
{
}

internal interface IScanRuleFactory
{
}

internal sealed class ScanRuleFactorySpAI : IScanRuleFactory
{
}

internal interface INetworkCubeFactory
{
}

internal interface ConfigProvider
{
}

/// <summary>
/// Multiplayer is the only value, so it is also the enum's default.
/// </summary>
internal enum EPackageModelType
{
	Multiplayer
}

internal sealed class PackagesController
{
	public PackagesController(EPackageModelType modelType)
	{
	}
}

internal sealed class PackagesView
{
}

/// <summary>
/// Not sealed, unlike the classes around it, so TeleportSPService can derive from it and stand in
/// wherever a TeleportService is asked for.
/// </summary>
internal class TeleportService
{
}

internal sealed class TeleportSPService : TeleportService
{
}
