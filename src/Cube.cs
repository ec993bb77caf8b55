/// <summary>
/// A cube placed on a machine.
/// </summary>
internal class Cube
{
}
