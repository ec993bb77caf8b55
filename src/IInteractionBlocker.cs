/// <summary>
/// The top bar, which can keep the player from editing the robot on show.
/// </summary>
internal interface IInteractionBlocker
{
	void ibr(bool editable);
	void SetTopBarStyle(TopBarStyle style);
	void ibm(System.Action onOpened);
	void ibn(System.Action onOpened);
	void ibo(System.Action onClosed);
	void ibp(System.Action onClosed);
}
