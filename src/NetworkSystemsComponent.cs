/// <summary>
/// Marks, in the entity system, that the network systems are running.
/// </summary>
internal sealed class NetworkSystemsComponent : Svelto.ES.IComponent
{
}
