using System;
using Svelto.Context;

/// <summary>
/// A multiplayer match starts connecting once the framework is initialized.
/// </summary>
internal class MultiplayerGameStartGate : IGameStartGate, IWaitForFrameworkInitialization
{
	Action _onReady;
	bool _ready;

	public void WhenReady(Action onReady)
	{
		if (_ready)
			onReady();
		else
			_onReady += onReady;
	}

	public void OnFrameworkInitialized()
	{
		_ready = true;
		Action onReady = _onReady;
		_onReady = null;
		if (onReady != null)
			onReady();
	}
}
