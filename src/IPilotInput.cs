/// <summary>
/// Input component exposing a single HandlePilotInput entry point.
/// </summary>
internal interface IPilotInput : IInputComponent, Svelto.ES.IComponent
{
    void HandlePilotInput();
}
