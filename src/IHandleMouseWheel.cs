/// <summary>
/// Input component that receives mouse wheel movement as a float delta.
/// </summary>
public interface IHandleMouseWheel : IInputComponent, Svelto.ES.IComponent
{
    void HandleWheel(float delta);
}
