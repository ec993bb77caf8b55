/// <summary>
/// Reports the current edit-state handle and whether editing is active or locked.
/// </summary>
internal interface IEditStateProvider
{
    AnimationHandle GetEditState();
    bool IsEditing();
    bool IsLocked();
}
