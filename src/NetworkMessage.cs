/// <summary>
/// A message sent to the game server in place of an event payload.
/// </summary>
internal class NetworkMessage
{
}
