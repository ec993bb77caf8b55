/// <summary>
/// A machine's cubes, as the damage area holds them.
/// </summary>
internal class MachineModel
{
}
