/// <summary>
/// Notified when the GUI is disabled and again when it is re-enabled.
/// </summary>
public interface IHandleGUIDisabler
{
    void OnGUIDisable();
    void OnGUIEnable();
}
