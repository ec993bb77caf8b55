/// <summary>
/// An empty interface: it declares no members for implementers to supply.
/// </summary>
public interface ICubeFactory
{
}
