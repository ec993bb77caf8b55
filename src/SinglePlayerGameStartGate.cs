/// <summary>
/// A single-player match can start as soon as the framework is initialized.
/// </summary>
internal sealed class SinglePlayerGameStartGate : GameStartGate
{
}
