/// <summary>
/// The team of each target.
/// </summary>
internal sealed class CoreRegistry : TargetTable<int>
{
}
