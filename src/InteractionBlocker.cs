/// <summary>
/// Keeps whether the robot on show may be edited: owned robots may, rentals may not.
/// </summary>
internal sealed class InteractionBlocker : IInteractionBlocker
{
	bool robotEditable;
	TopBarStyle topBarStyle;
	System.Action onOpened = delegate { };
	System.Action onClosed = delegate { };

	public void SetRobotEditable(bool editable)
	{
		robotEditable = editable;
	}

	public void SetTopBarStyle(TopBarStyle style)
	{
		topBarStyle = style;
	}

	public void AddOpenedListener(System.Action listener)
	{
		onOpened += listener;
	}

	public void RemoveOpenedListener(System.Action listener)
	{
		onOpened -= listener;
	}

	public void AddClosedListener(System.Action listener)
	{
		onClosed += listener;
	}

	public void RemoveClosedListener(System.Action listener)
	{
		onClosed -= listener;
	}
}
