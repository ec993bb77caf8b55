/// <summary>
/// The online session; it listens to the pause menu.
/// </summary>
internal sealed class PlayerSession : ScoreBaseView
{
	public GuiScreens GetScreen()
	{
		return GuiScreens.PauseMenu;
	}

	public TopBarStyle GetTopBarStyle()
	{
		return TopBarStyle.OffScreen;
	}

	public ShortCutMode GetShortCutMode()
	{
		return ShortCutMode.OnlyEsc;
	}

	public bool IsVisible()
	{
		return false;
	}

	public AnimationHandle GetSession()
	{
		return default(AnimationHandle);
	}

	public bool IsEnabled()
	{
		return true;
	}

	public bool IsActive()
	{
		return false;
	}
}
