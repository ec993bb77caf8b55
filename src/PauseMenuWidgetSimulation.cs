using Svelto.IoC;
using Svelto.SignalChain;
using UnityEngine;

/// <summary>
/// The pause menu's widget in a match. It hands itself to the pause menu controller on Start and
/// starts hidden; its buttons' signals reach the controller.
/// </summary>
internal sealed class PauseMenuWidgetSimulation : MonoBehaviour, IPauseMenuWidget, IChainListener
{
	public enum MenuType
	{
		Multiplayer,
		SinglePlayer,
		Pit,
		TestMode
	}

	[Inject]
	public IPauseMenuController pauseMenuController { private get; set; }

	void Start()
	{
		pauseMenuController.SetWidget(this);
		gameObject.SetActive(false);
	}

	public void Show(MenuType menuType)
	{
		gameObject.SetActive(true);
		Debug.Log(name + " shown: " + menuType);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		Debug.Log(name + " hidden");
	}

	public bool IsActive()
	{
		return gameObject.activeSelf;
	}

	public void Listen<T>(T message)
	{
		if (message is ButtonType)
			pauseMenuController.Clicked((ButtonType)(object)message);
	}
}
