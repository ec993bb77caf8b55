/// <summary>
/// One tutorial hint: it is shown until its event is reported.
/// </summary>
internal sealed class Hint
{
	public readonly HintType DisplayUntilEvent;
	public readonly HintType PauseAfterEvent;
	public bool IsActive;
	public bool IsDone;

	public Hint(HintType displayUntilEvent, HintType pauseAfterEvent)
	{
		DisplayUntilEvent = displayUntilEvent;
		PauseAfterEvent = pauseAfterEvent;
	}

	public bool IsOfType(HintType type)
	{
		return DisplayUntilEvent == type;
	}
}
