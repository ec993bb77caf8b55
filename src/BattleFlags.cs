using System;
using Svelto.Tasks;

/// <summary>
/// The current battle's settings, read from the command line: -online, -mode=GameModeType.
/// As the world-switch dispatcher it holds the tasks run while the world switches.
/// </summary>
public class BattleFlags : IDispatchWorldSwitching
{
	static readonly bool _isOnline = Config.IsSet("online");
	static readonly bool _lobbyCountdown = Config.IsSet("vsd");
	static readonly GameModeType _gameModeType = ReadGameModeType();

	readonly ParallelTaskCollection _onWorldIsSwitching = new ParallelTaskCollection();

	public event Action<bool> OnWorldJustSwitched;

	public ParallelTaskCollection OnWorldIsSwitching
	{
		get { return _onWorldIsSwitching; }
	}

	public static bool IsOnline()
	{
		return _isOnline;
	}

	public static GameModeType GetGameModeType()
	{
		return _gameModeType;
	}

	public static GameMode GetGameMode()
	{
		return _isOnline ? GameMode.Multiplayer : GameMode.Singleplayer;
	}

	public static bool vsd()
	{
		return _lobbyCountdown;
	}

	static GameModeType ReadGameModeType()
	{
		string mode = Config.GetValue("mode");
		if (string.IsNullOrEmpty(mode))
			return GameModeType.Normal;
		return (GameModeType)Enum.Parse(typeof(GameModeType), mode, true);
	}
}
