/// <summary>
/// The backend's answer to the welcome request.
/// </summary>
internal partial class FriendInvite
{
	readonly bool _showWelcome;

	public FriendInvite(bool showWelcome)
	{
		_showWelcome = showWelcome;
	}

	public bool ShouldShowWelcome()
	{
		return _showWelcome;
	}
}
