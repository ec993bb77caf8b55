using System;

/// <summary>
/// A listener for the loaded player entries.
/// </summary>
internal sealed class ItemQuery : IValueHandler<PlayerEntry[]>
{
	Action<PlayerEntry[]> _callback;

	public void RegisterCallback(Action<PlayerEntry[]> callback)
	{
		_callback = callback;
	}

	public void Send(PlayerEntry[] entries)
	{
		_callback(entries);
	}
}
