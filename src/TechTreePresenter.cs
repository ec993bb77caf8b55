using System;
using Svelto.IoC;

/// <summary>
/// The tech tree screen: its listeners hear when the navigator opens it.
/// </summary>
internal sealed class TechTreePresenter : CollectorBase, ScoreBaseView
{
	Action _onOpened = delegate { };

	internal Mothership.TechTree oba;

	[Inject]
	internal BuildModePresenter Navigator { private get; set; }

	public void OnDependenciesInjected()
	{
		Navigator.AddScreenChangedListener(OnScreenChanged);
	}

	public void obd(Action listener)
	{
		_onOpened += listener;
	}

	public void obe(Action listener)
	{
		_onOpened -= listener;
	}

	public GuiScreens GetScreen()
	{
		return GuiScreens.TechTree;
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
		return true;
	}

	public AnimationHandle GetSession()
	{
		oba.Show();
		return AnimationHandle.Success;
	}

	public bool IsEnabled()
	{
		oba.Hide();
		return true;
	}

	public bool IsActive()
	{
		return oba.IsActive();
	}

	void OnScreenChanged(GuiScreens screen)
	{
		if (screen == GuiScreens.TechTree)
			_onOpened();
	}
}
