/// <summary>
/// Map modes.
/// </summary>
public enum MMode
{
}
