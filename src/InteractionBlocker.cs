/// <summary>
/// Keeps whether the robot on show may be edited: owned robots may, rentals may not.
/// </summary>
internal sealed class InteractionBlocker : IInteractionBlocker
{
	bool robotEditable;
	TopBarStyle topBarStyle;
	System.Action onOpened = delegate { };
	System.Action onClosed = delegate { };

	public void ibr(bool editable)
	{
		robotEditable = editable;
	}

	public void SetTopBarStyle(TopBarStyle style)
	{
		topBarStyle = style;
	}

	public void ibm(System.Action listener)
	{
		onOpened += listener;
	}

	public void ibn(System.Action listener)
	{
		onOpened -= listener;
	}

	public void ibo(System.Action listener)
	{
		onClosed += listener;
	}

	public void ibp(System.Action listener)
	{
		onClosed -= listener;
	}
}
