/// <summary>
/// The top bar, which can keep the player from editing the robot on show.
/// </summary>
internal interface IInteractionBlocker
{
	void ibr(bool editable);
}
