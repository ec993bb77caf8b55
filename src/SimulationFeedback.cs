// Camera, HUD, audio and visual feedback that the match composition root only binds or builds.

internal sealed class BombRibbonDropController
{
}

/// <summary>
/// Declares no members, so an instance holds no state and offers only what object provides.
/// </summary>
internal sealed class EnemyAIAudioFeedbackHandler
{
}

internal sealed class EnemyAIFeedbackController
{
}

internal sealed class EnemyDeathRayFeedbackController
{
}

internal sealed class EnemyHUDFeedbackService
{
}

internal sealed class FootStepSystem
{
}

internal sealed class FullHealGraphicalEffects
{
}

/// <summary>
/// Has no fields, so nothing about the camera is stored in this type and every instance behaves the
/// same.
/// </summary>
internal sealed class GameCamera
{
}

/// <summary>
/// The implicit public parameterless constructor lets it meet a new() constraint, as
/// Singleton&lt;T&gt; requires.
/// </summary>
internal sealed class HitSoundManager
{
}

internal sealed class HUDPracticeHighScorePresenter
{
}

internal sealed class HUDPracticeKillsPresenter
{
}

internal sealed class HUDScanParticleController
{
}

internal sealed class IncomingFireDirectionView
{
}

internal sealed class MachineSpawnEffect
{
}

internal sealed class MachineSpeedHUDController
{
}

internal sealed class MotionTrail
{
}

internal sealed class OverclockerGraphicalEffects
{
}

internal sealed class OWPickupEffectsManager
{
}

/// <summary>
/// Sealed and empty: nothing can derive from it, and it holds no data, so it adds no behaviour of
/// its own.
/// </summary>
internal sealed class PreviewManager
{
}

internal sealed class ProjectileEffectSpawner
{
}

internal sealed class ReinforcementAudioFeedback
{
}

internal sealed class ReinforcementVisualFeedback
{
}

internal sealed class ScanAnimation
{
}

internal sealed class ScorePanelManager
{
}

internal sealed class ShieldVisualFactory
{
}

internal sealed class SoundEffectSpawnerRegistrar
{
}

internal sealed class TeamBaseDestructionAudioTrigger
{
}

internal sealed class WeaponEffectPlayer
{
}

/// <summary>
/// Like each class in this file, it has an empty body; callers can only create, compare or pass
/// instances.
/// </summary>
internal sealed class WeaponErrorFeedbackHandler
{
}
