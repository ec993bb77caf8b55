internal sealed class ToggleState
{
}
