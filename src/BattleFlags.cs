using System;
using Svelto.Tasks;

/// <summary>
/// The current battle's settings, read from the command line: -online, -mode=GameModeType.
/// As the world-switch dispatcher it holds the tasks run while the world switches.
/// </summary>
public class BattleFlags : IDispatchWorldSwitching, Svelto.Context.IWaitForFrameworkInitialization
{
	public static bool inSimulation;

	readonly ParallelTaskCollection _onWorldIsSwitching = new ParallelTaskCollection();

	public event Action<bool> OnWorldJustSwitched;

	public ParallelTaskCollection OnWorldIsSwitching
	{
		get { return _onWorldIsSwitching; }
	}

	/// <summary>
	/// The match's scenes start in the simulation: the world is marked as in it, with no switch, so
	/// the tasks queued for the switch wait for the one out of the match.
	/// </summary>
	public void OnFrameworkInitialized()
	{
		inSimulation = true;
	}

	/// <summary>
	/// The world switches into the simulation or back out of it: the tasks queued for the switch run
	/// on the task runner, then the listeners hear it.
	/// </summary>
	public void SwitchWorld(bool intoSimulation)
	{
		inSimulation = intoSimulation;
		TaskRunner.Instance.Run(SwitchWorld());
	}

	System.Collections.IEnumerator SwitchWorld()
	{
		yield return _onWorldIsSwitching;
		if (OnWorldJustSwitched != null)
			OnWorldJustSwitched(inSimulation);
	}

	public static bool IsOnline()
	{
		return Config.IsSet("online");
	}

	public static GameModeType GetGameModeType()
	{
		return ReadGameModeType();
	}

	public static GameMode GetGameMode()
	{
		return IsOnline() ? GameMode.Multiplayer : GameMode.Singleplayer;
	}

	public static bool ShowsStartCountdown()
	{
		return Config.IsSet("vsd");
	}

	static GameModeType ReadGameModeType()
	{
		string mode = Config.GetValue("mode");
		if (string.IsNullOrEmpty(mode))
			return GameModeType.Normal;
		return (GameModeType)Enum.Parse(typeof(GameModeType), mode, true);
	}
}
