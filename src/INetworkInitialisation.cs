/// <summary>
/// Network setup entry point with a single Start method.
/// </summary>
public interface INetworkInitialisation
{
    void Start();
}
