/// <summary>
/// Input component exposing a single HandleDriverInput entry point.
/// </summary>
internal interface IDriverInput : IInputComponent, Svelto.ES.IComponent
{
    void HandleDriverInput();
}
