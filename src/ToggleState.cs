/// <summary>
/// Whether keyboard shortcuts are on.
/// </summary>
internal sealed class ToggleState
{
	public bool Enabled { get; set; }
}
