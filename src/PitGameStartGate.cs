/// <summary>
/// Multiplayer start gate with its behaviour unchanged, under its own type.
/// </summary>
internal sealed class PitGameStartGate : MultiplayerGameStartGate
{
}
