/// <summary>
/// Whether each machine's weapon effect (a charging rail gun, a firing nano beam) is playing.
/// </summary>
internal sealed class MachineEffectsService : TargetTable<bool>
{
}
