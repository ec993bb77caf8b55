/// <summary>
/// Component that can be switched on and off through Enable and Disable.
/// </summary>
internal interface IActivationComponent : Svelto.ES.IComponent
{
    void Enable();
    void Disable();
}
