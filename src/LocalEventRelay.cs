/// <summary>
/// The object-event relay of an offline match.
/// </summary>
internal sealed class LocalEventRelay : GameEventRelay
{
}
