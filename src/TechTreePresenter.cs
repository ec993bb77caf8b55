/*
 * Relays the navigator's screen changes to opened listeners, firing them only when the tech tree
 * screen is entered. OnDependenciesInjected must run after Navigator is injected, and techTree
 * must be set before GetSession, IsEnabled or IsActive touch it.
 */
using System;
using Svelto.IoC;

/// <summary>
/// The tech tree screen: its listeners hear when the navigator opens it.
/// </summary>
internal sealed class TechTreePresenter : CollectorBase, ScoreBaseView
{
	/// <summary>
	/// The empty starting delegate lets OnScreenChanged invoke it with no null check, even after
	/// every listener is removed.
	/// </summary>
	Action _onOpened = delegate { };

	internal Mothership.TechTree techTree;

	[Inject]
	internal BuildModePresenter Navigator { private get; set; }

	public void OnDependenciesInjected()
	{
		Navigator.AddScreenChangedListener(OnScreenChanged);
	}

	public void AddOpenedListener(Action listener)
	{
		_onOpened += listener;
	}

	public void RemoveOpenedListener(Action listener)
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
		techTree.Show();
		return AnimationHandle.Success;
	}

	public bool IsEnabled()
	{
		techTree.Hide();
		return true;
	}

	public bool IsActive()
	{
		return techTree.IsActive();
	}

	void OnScreenChanged(GuiScreens screen)
	{
		if (screen == GuiScreens.TechTree)
			_onOpened();
	}
}
