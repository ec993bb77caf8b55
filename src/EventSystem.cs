using System;
using System.Collections.Generic;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The overlay game-events session of a recorded match: its channel, the info categories and keys,
/// the player's build entries for whoever asks, and a reset when the world switches out of the
/// battle.
/// </summary>
internal sealed class EventSystem : IInitialize
{
	public IntPtr Channel;
	public IntPtr InfoChannel;

	public string levelCategory = "goa";
	public string playerNameKey = "gob";
	public string playerLevelKey = "goc";
	public string levelProgressKey = "god";
	public string playerCategory = "goh";
	public string entryIdsKey = "goi";
	public string entryNamesKey = "goj";
	public string gok = "gok";
	public string movementTypesKey = "gol";
	public string gom = "gom";
	public string gon = "gon";
	public string slotsCategory = "gou";
	public string matchCategory = "gox";
	public string gameModeKey = "goy";
	public string sceneKey = "goz";
	public string[] slotKeys;

	Action _onReset;

	[Inject]
	internal IDispatchWorldSwitching WorldSwitching { private get; set; }

	[Inject]
	internal ConfigProvider Requests { private get; set; }

	public void OnDependenciesInjected()
	{
		WorldSwitching.OnWorldJustSwitched += ResetOnWorldSwitch;
	}

	public void OnReset(Action listener)
	{
		_onReset += listener;
	}

	public void RemoveOnReset(Action listener)
	{
		_onReset -= listener;
	}

	/// <summary>
	/// The build entries are loaded and handed to the listener.
	/// </summary>
	public void LoadPlayerEntries(Action<ICollection<PlayerEntry>> listener)
	{
		ILoadPlayersRequest request = ((IServiceRequestFactory)Requests).Create<ILoadPlayersRequest>();
		request.SetAnswer(new ServiceAnswer<Dictionary<string, PlayerEntry>>(delegate(Dictionary<string, PlayerEntry> entries) { listener(entries.Values); }));
		((IServiceRequest)request).Execute();
	}

	void ResetOnWorldSwitch(bool inBattle)
	{
		if (!inBattle && _onReset != null)
			_onReset();
	}
}
