using System;
using Svelto.Context;

/// <summary>
/// A match's start gate: it opens once the framework is initialized, running what waited on it.
/// </summary>
internal abstract class GameStartGate : IGameStartGate, IWaitForFrameworkInitialization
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
