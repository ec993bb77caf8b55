/// <summary>
/// The top bar, which can keep the player from editing the robot on show.
/// </summary>
internal interface IInteractionBlocker
{
	void SetRobotEditable(bool editable);
	void SetTopBarStyle(TopBarStyle style);
	void AddOpenedListener(System.Action onOpened);
	void RemoveOpenedListener(System.Action onOpened);
	void AddClosedListener(System.Action onClosed);
	void RemoveClosedListener(System.Action onClosed);
}
