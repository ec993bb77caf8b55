/// <summary>
/// The physics layers that queries name by number.
/// </summary>
internal static class PhysicsLayers
{
	public const int dvw = 8;

	public const int dvu = 9;
}
