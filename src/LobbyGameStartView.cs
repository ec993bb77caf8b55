using Svelto.IoC;
using UnityEngine;

/// <summary>
/// The countdown to the match start. It hands itself to the lobby start timer on Start.
/// </summary>
internal sealed class LobbyGameStartView : MonoBehaviour
{
	public UILabel timerLabel;

	[Inject]
	public LobbyStartTimer lobbyStartTimer { private get; set; }

	void Start()
	{
		lobbyStartTimer.Bind(this);
	}

	public void SetTimer(float seconds)
	{
		timerLabel.text = Mathf.CeilToInt(seconds).ToString();
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
