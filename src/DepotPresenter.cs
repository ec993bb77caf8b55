using System;
using Svelto.IoC;

/// <summary>
/// The cube depot screen: its listeners hear when the navigator opens it.
/// </summary>
internal sealed class DepotPresenter : CollectorBase
{
	Action _onOpened = delegate { };

	[Inject]
	internal BuildModePresenter Navigator { private get; set; }

	public void OnDependenciesInjected()
	{
		Navigator.AddScreenChangedListener(OnScreenChanged);
	}

	public void OnOpened(Action listener)
	{
		_onOpened += listener;
	}

	public void RemoveOnOpened(Action listener)
	{
		_onOpened -= listener;
	}

	void OnScreenChanged(GuiScreens screen)
	{
		if (screen == GuiScreens.CubeDepot)
			_onOpened();
	}
}
