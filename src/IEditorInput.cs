/// <summary>
/// Input component exposing a single HandleEditorInput entry point.
/// </summary>
internal interface IEditorInput : IInputComponent, Svelto.ES.IComponent
{
    void HandleEditorInput();
}
