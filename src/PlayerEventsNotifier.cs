using System;
using Svelto.Context;

/// <summary>
/// Tells its listeners when the player is set, which happens once the framework has started.
/// </summary>
internal sealed class PlayerEventsNotifier : IWaitForFrameworkInitialization
{
	Action _playerChanged = delegate { };

	public void AddPlayerChangedListener(Action listener)
	{
		_playerChanged += listener;
	}

	public void RemovePlayerChangedListener(Action listener)
	{
		_playerChanged -= listener;
	}

	public void OnFrameworkInitialized()
	{
		_playerChanged();
	}
}
