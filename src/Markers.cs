// Own types that callers only name, with no members of their own.

internal class Owner
{
}

/// <summary>
/// Like every type in this file it has no members, so code can only name it, hold a reference or
/// create one.
/// </summary>
internal class ResourceRef
{
}

/// <summary>
/// Any class can implement it; MouseInputPlugin accepts such components and keeps only those that
/// also implement IHandleMouseWheel.
/// </summary>
public interface IInputComponent
{
}

internal interface ICallbackBase
{
}

internal class FriendEntry
{
}

internal partial class FriendInvite
{
}

internal class PlatoonInvite
{
}

internal class ItemIdentifier
{
}

internal class SceneNode
{
}

internal class RefundRequest
{
}

internal class RealMoneyCurrency
{
}

internal class SpawningPoint
{
}

public class LevelUpData
{
}

internal class GalaxyCashEntryPointTable
{
}

internal interface IRobotData
{
}

internal class OverclockerLevelData
{
}

internal class InputMouseData
{
}

internal class PlayerSlot
{
}

internal class MachineFactoryData
{
}
