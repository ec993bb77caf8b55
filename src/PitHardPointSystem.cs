/// <summary>
/// Hard point system with its base behaviour unchanged, under its own type.
/// </summary>
internal sealed class PitHardPointSystem : HardPointSystem
{
}
