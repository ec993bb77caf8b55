using System;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// The welcome screen's view: hidden until its presenter opens it; closing hides it and then
/// tells the presenter.
/// </summary>
internal sealed class WelcomeScreen : MonoBehaviour, CollectorBase
{
	[Inject] internal WelcomeScreenPresenter Presenter { private get; set; }

	public void OnDependenciesInjected()
	{
		gameObject.SetActive(false);
		Presenter.SetWelcomeScreen(this);
	}

	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void Close(Action onClosed)
	{
		gameObject.SetActive(false);
		onClosed();
	}

	public bool IsReady()
	{
		return gameObject.activeSelf;
	}
}
