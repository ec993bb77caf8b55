/// <summary>
/// Hits on the local player.
/// </summary>
internal sealed class PlayerHitEvents
{
}
