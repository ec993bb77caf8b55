/// <summary>
/// A multiplayer match starts connecting once the framework is initialized.
/// </summary>
internal class MultiplayerGameStartGate : GameStartGate
{
}
