/// <summary>
/// Receives update notifications through NotifyUpdateRecieved and can be turned off with Disable.
/// </summary>
public interface IDisconnectClientOnTimeOut
{
    void NotifyUpdateRecieved();
    void Disable();
}
