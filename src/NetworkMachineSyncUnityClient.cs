/// <summary>
/// Keeps the machines' state in step with the game server.
/// </summary>
internal sealed class NetworkMachineSyncUnityClient
{
}
