using System;
using System.Collections;
using Svelto.IoC;
using Svelto.Tasks;
using UnityEngine;

/// <summary>
/// The welcome screen's view: hidden until its presenter opens it; closing hides it and then
/// tells the presenter when it has gone.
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

	/// <summary>
	/// The presenter hears of it once the screen has gone, on the next frame.
	/// </summary>
	public void Close(Action onClosed)
	{
		gameObject.SetActive(false);
		TaskRunner.Instance.Run(TellClosed(onClosed));
	}

	static IEnumerator TellClosed(Action onClosed)
	{
		yield return null;
		onClosed();
	}

	public bool IsReady()
	{
		return gameObject.activeSelf;
	}
}
