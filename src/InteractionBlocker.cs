/// <summary>
/// Keeps whether the robot on show may be edited: owned robots may, rentals may not.
/// </summary>
internal sealed class InteractionBlocker : IInteractionBlocker
{
	bool robotEditable;

	public void ibr(bool editable)
	{
		robotEditable = editable;
	}
}
