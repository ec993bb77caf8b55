using System;

/// <summary>
/// Hint events that other code reports by type.
/// </summary>
internal sealed class HintTypeEvents
{
	Action<HintType> _onHintType = delegate { };

	public void AddListener(Action<HintType> listener)
	{
		_onHintType += listener;
	}
}
