/*
 * Each RegisterListener call creates a listener, stores it and sends a fresh load. Each reply
 * replaces entries and goes to every listener stored at that moment, so one listener can hear
 * several replies.
 */
using System;
using System.Collections.Generic;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The loaded player entries: their source, loaded when a listener registers, and the listeners that
/// hear each time they arrive.
/// </summary>
internal class LoadedItemList : ItemDataSource, ItemQueryHost, ItemRepository
{
	readonly List<ItemQuery> _queries = new List<ItemQuery>();

	public PlayerEntry[] entries { get; private set; }

	[Inject]
	internal ConfigProvider Requests { private get; set; }

	public LoadedItemList GetPlayer()
	{
		return this;
	}

	public TListener RegisterListener<TListener, T>(Action<T> callback) where TListener : IValueHandler<T>
	{
		TListener listener = Activator.CreateInstance<TListener>();
		listener.RegisterCallback(callback);
		// The cast needs the listener to be an ItemQuery; any other type throws here.
		_queries.Add((ItemQuery)(object)listener);
		((IServiceRequestFactory)Requests).Create<ILoadPlayersRequest>().SetAnswer(new ServiceAnswer<Dictionary<string, PlayerEntry>>(SetEntries)).Execute();
		return listener;
	}

	public Handler RegisterHandler<Handler, CallBackArg>(Action<CallBackArg> callback) where Handler : IValueHandler<CallBackArg>, new()
	{
		return RegisterListener<Handler, CallBackArg>(callback);
	}

	public void RemoveListener(ICallbackBase listener)
	{
		// For a listener that is not an ItemQuery, the cast gives null and nothing is removed.
		_queries.Remove(listener as ItemQuery);
	}

	void SetEntries(Dictionary<string, PlayerEntry> loaded)
	{
		entries = new List<PlayerEntry>(loaded.Values).ToArray();
		// Walking a copy lets a listener remove itself while it is being told.
		foreach (ItemQuery query in _queries.ToArray())
			query.Send(entries);
	}
}
