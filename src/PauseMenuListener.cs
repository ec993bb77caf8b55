/// <summary>
/// Listens to the pause menu: the pause screen, with the top bar off screen and only Esc as a
/// shortcut. By itself it stays hidden and inactive.
/// </summary>
internal class PauseMenuListener : ScoreBaseView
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

	public virtual bool IsVisible()
	{
		return false;
	}

	public virtual AnimationHandle GetSession()
	{
		return default(AnimationHandle);
	}

	public virtual bool IsEnabled()
	{
		return true;
	}

	public virtual bool IsActive()
	{
		return false;
	}
}
