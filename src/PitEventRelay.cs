/// <summary>
/// The object-event relay of a Pit match.
/// </summary>
internal sealed class PitEventRelay : GameEventRelay
{
}
