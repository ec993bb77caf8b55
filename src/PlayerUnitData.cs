/// <summary>
/// One unit of a player.
/// </summary>
internal sealed class PlayerUnitData
{
}
