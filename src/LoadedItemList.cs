using System;
using System.Collections.Generic;

/// <summary>
/// The loaded player entries: their source, and the listeners that hear each time they arrive.
/// </summary>
internal class LoadedItemList : ItemDataSource, ItemQueryHost, ItemRepository
{
	readonly List<ItemQuery> _queries = new List<ItemQuery>();

	public PlayerEntry[] entries { get; private set; }

	public LoadedItemList GetPlayer()
	{
		return this;
	}

	public TListener RegisterListener<TListener, T>(Action<T> callback) where TListener : IValueHandler<T>
	{
		TListener listener = Activator.CreateInstance<TListener>();
		listener.RegisterCallback(callback);
		_queries.Add((ItemQuery)(object)listener);
		return listener;
	}

	public Handler RegisterHandler<Handler, CallBackArg>(Action<CallBackArg> callback) where Handler : IValueHandler<CallBackArg>, new()
	{
		return RegisterListener<Handler, CallBackArg>(callback);
	}

	public void RemoveListener(ICallbackBase listener)
	{
		_queries.Remove(listener as ItemQuery);
	}

	public void SetEntries(PlayerEntry[] loaded)
	{
		entries = loaded;
		foreach (ItemQuery query in _queries.ToArray())
			query.Send(loaded);
	}
}
