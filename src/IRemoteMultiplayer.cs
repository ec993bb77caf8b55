/// <summary>
/// Write-only flag marking whether the player is remote.
/// </summary>
public interface IRemoteMultiplayer
{
    bool isRemotePlayer { set; }
}
