/// <summary>
/// Holds the game mode the player picked for the next battle.
/// </summary>
internal sealed class GameModeSelector
{
	GameModeType _gameMode;

	public void SetGameMode(GameModeType gameMode)
	{
		_gameMode = gameMode;
	}
}
