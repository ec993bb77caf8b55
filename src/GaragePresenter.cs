/// <summary>
/// The garage screen as the GUI navigator sees it: showing it shows the garage and hiding it
/// hides the garage, which commits the bay picked. The hangar hands it the garage.
/// </summary>
internal sealed class GaragePresenter : ScoreBaseView
{
	internal GarageController GarageState { private get; set; }

	System.Action onOpened = delegate { };

	public void OnOpened(System.Action listener)
	{
		onOpened += listener;
	}

	public void RemoveOnOpened(System.Action listener)
	{
		onOpened -= listener;
	}

	public GuiScreens GetScreen()
	{
		return GuiScreens.Garage;
	}

	public TopBarStyle GetTopBarStyle()
	{
		return TopBarStyle.OffScreen;
	}

	public ShortCutMode GetShortCutMode()
	{
		return ShortCutMode.OnlyGUINoSwitching;
	}

	public bool IsVisible()
	{
		return GarageState.IsGarageActive();
	}

	public AnimationHandle GetSession()
	{
		onOpened();
		return GarageState.ShowGarage();
	}

	public bool IsEnabled()
	{
		return GarageState.HideGarage();
	}

	public bool IsActive()
	{
		return GarageState.IsGarageActive();
	}
}
