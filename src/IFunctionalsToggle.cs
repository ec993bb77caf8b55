/// <summary>
/// Turns functionals on or off through a single bool setter.
/// </summary>
internal interface IFunctionalsToggle
{
    void SetFunctionalsEnabled(bool enabled);
}
