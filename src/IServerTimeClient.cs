/// <summary>
/// Readable and writable server time, stored as a float.
/// </summary>
public interface IServerTimeClient
{
    float time { get; set; }
}
