/// <summary>
/// Runs input through Execute and keeps a registry of input components.
/// </summary>
public interface IInputPlugin : Svelto.ES.IComponent
{
    void Execute();
    void RegisterComponent(IInputComponent component);
    void UnregisterComponent(IInputComponent component);
}
