/// <summary>
/// Marks a script that may be switched off while its object is off screen.
/// </summary>
public interface IDisableOffScreen
{
}
