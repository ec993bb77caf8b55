/*
 * Decides whether a welcome screen appears when the hangar loads, and reopens it when the player
 * leaves for another screen. In game mode's hangar section, injection subscribes to the first
 * player change and requests the welcome message. The answer sets two flags shared with the rest
 * of the class. On the player change, the presenter either opens the screen at once or waits up to
 * 15 seconds behind a loading screen for the answer. After the welcome screen closes, a
 * screen-change listener shows it again whenever the player moves away from the welcome and
 * countdown screens.
 */
using System;
using System.Collections;
using Mothership;
using Svelto.Context;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.Tasks;
using UnityEngine;

internal sealed class WelcomeScreenPresenter : CollectorBase, ScoreBaseView, IWaitForFrameworkDestruction, Svelto.ES.IComponent
{
	[Inject] internal BuildModePresenter Gui               { private get; set; }
	[Inject] internal PlayerEventsNotifier FrameworkEvents { private get; set; }
	[Inject] internal GameModeSelector GameMode            { private get; set; }
	[Inject] internal IServiceRequestFactory Requests      { private get; set; }
	[Inject] public ErrorDialogPresenter Dialogs           { private get; set; }
	[Inject] public IGameObjectFactory GameObjects         { private get; set; }
	[Inject] internal IInteractionBlocker TopBar           { private get; set; }

	public GuiScreens GetScreen()
	{
		return GuiScreens.WelcomeScreen;
	}

	public TopBarStyle GetTopBarStyle() { return TopBarStyle.OffScreen; }

	public ShortCutMode GetShortCutMode() { return ShortCutMode.NoKeyboardInputAllowed; }

	public bool IsVisible() { return true; }

	public AnimationHandle GetSession()
	{
		welcomeScreen.Open();
		return AnimationHandle.Success;
	}

	/// <summary>
	/// Closes the screen with OnWelcomeScreenClosed as its callback and always returns false.
	/// </summary>
	public bool IsEnabled()
	{
		welcomeScreen.Close(OnWelcomeScreenClosed);
		return false;
	}

	public bool IsActive()
	{
		// Until SetWelcomeScreen provides a screen, this reports not active instead of failing.
		if (welcomeScreen == null)
		{
			return false;
		}

		return welcomeScreen.IsReady();
	}

	public void OnDependenciesInjected()
	{
		// Outside game mode's hangar section nothing is subscribed or requested;
		// OnFrameworkDestroyed applies the same test before unsubscribing.
		if (AuthSetup.GetGameMode() == "game" && AuthSetup.GetSectionName() == "hangar")
		{
			FrameworkEvents.AddPlayerChangedListener(OnPlayerPresenterChanged);
			RequestWelcomeMessage(true);
		}
	}

	public void OnFrameworkDestroyed()
	{
		if (AuthSetup.GetGameMode() == "game" && AuthSetup.GetSectionName() == "hangar")
		{
			Gui.RemoveScreenChangedListener(OnScreenChanged);
			FrameworkEvents.RemovePlayerChangedListener(OnPlayerPresenterChanged);
		}
	}

	void OnWelcomeScreenClosed()
	{
		// After a welcome that was meant to be shown, closing it toggles the battle countdown and
		// starts watching screen changes.
		if (hasIntialWelcomeMessage)
		{
			Gui.AddScreenChangedListener(OnScreenChanged);
			Gui.HandleGuiInput(GuiScreens.BattleCountdown, GuiInputType.Toggle);
		}
	}

	void OnPlayerPresenterChanged ()
	{
		// Only the first player change is handled, because the listener removes itself.
		FrameworkEvents.RemovePlayerChangedListener(OnPlayerPresenterChanged);

		// If no answer has arrived yet, keyboard input is blocked behind a loading screen while a
		// task waits for it. If the answer is already in, the screen opens at once when the answer
		// asked for it.
		if (response == false)
		{
			Gui.SetShortCutMode(ShortCutMode.NoKeyboardInputAllowed);
			ShowLoadingScreen();
			TaskRunner.Instance.CreateTask(HasWelcomeContinueEnumerator()).Start();
		}
		else if (hasIntialWelcomeMessage == true)
		{
			OpenWelcomeScreen();
		}
	}

	void OpenWelcomeScreen()
	{
		Gui.SetShortCutMode(GetShortCutMode());
		Gui.HandleGuiInput(GuiScreens.WelcomeScreen, GuiInputType.Show);
	}

	/// <summary>
	/// Polls once per yield until an answer arrives or 15 real seconds pass: a wait started at
	/// 100.0 s that checks at 115.0 s gets elapsed 15 and ends. If the answer is already in, the
	/// loop body never runs.
	/// </summary>
	IEnumerable HasWelcomeContinueEnumerator()
	{
		var startTime = Time.realtimeSinceStartup;
		var elapsed = 0.0f;
		var timedOut = false;

		while (response == false && timedOut == false)
		{
			elapsed = Time.realtimeSinceStartup - startTime;
			if (elapsed >= timeoutInSeconds)
			{
				timedOut = true;
			}
			else
			{
				yield return null;
			}
		}

		// The loading screen goes on both outcomes. A timeout restores all shortcuts and shows a
		// connection-timeout error instead of the welcome screen.
		DestroyLoadingScreen();
		if (timedOut == false)
		{
			if (hasIntialWelcomeMessage == true)
			{
				OpenWelcomeScreen();
			}
			else
			{
				Gui.SetShortCutMode(ShortCutMode.AllShortCuts);
			}
		}
		else
		{
			Gui.SetShortCutMode(ShortCutMode.AllShortCuts);
			ShowConnectionErrorWindow(ServiceOperationCode.CONNECTION_TIMEOUT);
		}
	}

	void ShowConnectionErrorWindow(ServiceOperationCode connectionError)
	{
		GenericErrorData errorData = new GenericErrorData(
		                                     Singleton<ErrorMessageLocalizer>.GetInstance().GetTitle(connectionError),
		                                     Singleton<ErrorMessageLocalizer>.GetInstance().GetBody(connectionError),
		                                     "Ok", NullCallback);
		Dialogs.ShowErrorWindow(errorData);
	}

	void DestroyLoadingScreen()
	{
		GameObject.Destroy(loadingScreen);
		loadingScreen = null;
	}

	void ShowLoadingScreen()
	{
		loadingScreen = GameObjects.Build("LoadingScreen");
		loadingScreen.name = "WelcomeScreenLoading";
		loadingScreen.SetActive(true);
		loadingScreen.GetComponent<GenericLoadingScreen>().text = "Retrieving Hangar...";
	}

	void RequestWelcomeMessage(bool initialRequest)
	{
		IWelcomeMessageRequest requestWelcomeMessage = Requests.Create<IWelcomeMessageRequest>();
		requestWelcomeMessage.SetAnswer(new ServiceAnswer<FriendInvite>(OnWelcomeMessage, OnWelcomeMessageError));

		if (initialRequest)
		{
			requestWelcomeMessage.OnRequestComplete();
		}

		requestWelcomeMessage.Execute();
	}

	void OnWelcomeMessage(FriendInvite result)
	{
		// Both callbacks set response so the waiting task can end; only a successful answer sets
		// the flag that opens the welcome screen.
		response = true;
		hasIntialWelcomeMessage = result.ShouldShowWelcome();
	}

	void OnWelcomeMessageError(ServiceBehaviour errorDetails)
	{
		// The show flag is left unchanged here, so the wait ends without opening the screen unless
		// an earlier answer set it.
		response = true;

		ErrorLogger.LogWarning(StringPool.GetString(-685583222), errorDetails.errorBody, null, null);
		Utility.Console.LogError(StringPool.GetString(-685583131) + errorDetails.errorTitle);
	}

	internal void OnPlayClicked(ButtonType button)
	{
		GameMode.SetGameMode(GameModeType.ClassicMode);
		Gui.HandleGuiInput(GuiScreens.BattleCountdown, GuiInputType.Hide);
	}

	internal void SetWelcomeScreen(WelcomeScreen screen)
	{
		welcomeScreen = screen;
	}

	void OnScreenChanged()
	{
		TopBar.SetTopBarStyle(TopBarStyle.OffScreen);

		// Changes between the welcome and countdown screens are ignored. Leaving to any other
		// screen removes this listener, blocks keyboard input and shows the welcome screen again.
		if (Gui.GetCurrentScreen() != GuiScreens.WelcomeScreen && Gui.GetCurrentScreen() != GuiScreens.BattleCountdown)
		{
			Gui.RemoveScreenChangedListener(OnScreenChanged);
			Gui.SetShortCutMode(ShortCutMode.NoKeyboardInputAllowed);
			Gui.HandleGuiInput(GuiScreens.WelcomeScreen, GuiInputType.Show);
		}
	}

	static void NullCallback()
	{
	}

	/// <summary>
	/// Upper bound, in real-time seconds, on waiting for the welcome answer.
	/// </summary>
	const float timeoutInSeconds = 15f;

	WelcomeScreen welcomeScreen;
	bool response;
	bool hasIntialWelcomeMessage;
	GameObject loadingScreen;
}
