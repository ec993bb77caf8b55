/// <summary>
/// The loaded player entries.
/// </summary>
internal class LoadedItemList
{
}
