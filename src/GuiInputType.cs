/// <summary>
/// Requested visibility change for a GUI element: show, hide or toggle.
/// </summary>
public enum GuiInputType
{
    Show = 0,
    Hide = 1,
    Toggle = 2,
}
