/// <summary>
/// Adds components to and removes them from an entity system context.
/// </summary>
public interface IEntitySystemContext
{
    void AddComponent(Svelto.ES.IComponent component);
    void RemoveComponent(Svelto.ES.IComponent component);
}
