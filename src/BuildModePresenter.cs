/*
 * Tracks the one open GUI screen: on a switch, the old screen's registered views get IsEnabled and
 * the new screen's views get GetSession and set the shortcut mode. Tick, called by
 * BuildModeTicker, toggles the pause menu on Escape unless keys are forbidden, and both listener
 * kinds hear each real change, the screen-taking ones first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The GUI screen navigator: one screen is shown at a time, by the views registered for it.
/// Escape toggles the pause menu unless the shortcut mode forbids keyboard input.
/// </summary>
internal sealed class BuildModePresenter
{
	readonly List<ScoreBaseView> _views = new List<ScoreBaseView>();
	GuiScreens _currentScreen = GuiScreens.None;
	ShortCutMode _shortCutMode = ShortCutMode.AllShortCuts;
	Action<GuiScreens> _onScreenChanged = delegate { };
	Action _onScreenSwitched = delegate { };

	public void RegisterPauseListeners(ScoreBaseView[] views)
	{
		foreach (ScoreBaseView view in views)
		{
			if (view != null)
				_views.Add(view);
		}
	}

	public GuiScreens GetCurrentScreen()
	{
		return _currentScreen;
	}

	public void SetShortCutMode(ShortCutMode mode)
	{
		_shortCutMode = mode;
	}

	public void AddScreenChangedListener(Action<GuiScreens> listener)
	{
		_onScreenChanged += listener;
	}

	public void RemoveScreenChangedListener(Action<GuiScreens> listener)
	{
		_onScreenChanged -= listener;
	}

	public void AddScreenChangedListener(Action listener)
	{
		_onScreenSwitched += listener;
	}

	public void RemoveScreenChangedListener(Action listener)
	{
		_onScreenSwitched -= listener;
	}

	public void HandleGuiInput(GuiScreens screen, GuiInputType inputType)
	{
		// A Hide, or a Toggle of the open screen, closes it only if it is the open one; Show, or a
		// Toggle of another screen, opens that screen.
		if (inputType == GuiInputType.Hide || (inputType == GuiInputType.Toggle && screen == _currentScreen))
		{
			if (screen == _currentScreen)
				SwitchTo(GuiScreens.None);
		}
		else
		{
			SwitchTo(screen);
		}
	}

	/// <summary>
	/// While busy, no keyboard shortcut is taken.
	/// </summary>
	public void SetBusy(bool busy)
	{
		_shortCutMode = busy ? ShortCutMode.NoKeyboardInputAllowed : ShortCutMode.AllShortCuts;
	}

	public void HideScreen(GuiScreens screen)
	{
		HandleGuiInput(screen, GuiInputType.Hide);
	}

	public void ShowScreen(GuiScreens screen)
	{
		HandleGuiInput(screen, GuiInputType.Show);
	}

	public void Tick(float deltaSec)
	{
		if (_shortCutMode != ShortCutMode.NoKeyboardInputAllowed && Input.GetKeyDown(KeyCode.Escape))
			HandleGuiInput(GuiScreens.PauseMenu, GuiInputType.Toggle);
	}

	void SwitchTo(GuiScreens screen)
	{
		// Asking for the open screen again changes nothing and notifies no one.
		if (screen == _currentScreen)
			return;
		// Views are copied first, so a callback that registers a view cannot break the loop.
		foreach (ScoreBaseView view in _views.ToArray())
		{
			if (view.GetScreen() == _currentScreen)
				view.IsEnabled();
		}
		_currentScreen = screen;
		// The mode resets for a screen with no views; with several views the last one's mode wins.
		_shortCutMode = ShortCutMode.AllShortCuts;
		foreach (ScoreBaseView view in _views.ToArray())
		{
			if (view.GetScreen() == screen)
			{
				_shortCutMode = view.GetShortCutMode();
				view.GetSession();
			}
		}
		_onScreenChanged(screen);
		_onScreenSwitched();
	}
}
