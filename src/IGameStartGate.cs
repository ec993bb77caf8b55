/*
 * Declares one member, WhenReady, which takes the callback to run.
 */
using System;

internal interface IGameStartGate
{
	void WhenReady(Action onReady);
}
