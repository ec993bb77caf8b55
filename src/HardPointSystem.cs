/// <summary>
/// The online hard-point logic; it listens to the pause menu.
/// </summary>
internal class HardPointSystem : ScoreBaseView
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
