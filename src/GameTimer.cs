using Svelto.IoC;
using UnityEngine;

/// <summary>
/// The match clock on the HUD. It hands itself to the timer controller on Start and starts hidden
/// until the controller shows it.
/// </summary>
internal sealed class GameTimer : MonoBehaviour
{
	public UILabel timeLabel;

	[Inject]
	public GameTimerController timerController { private get; set; }

	void Start()
	{
		timerController.SetTimer(this);
		gameObject.SetActive(false);
	}

	public void SetTime(float seconds)
	{
		int whole = Mathf.Max(0, Mathf.CeilToInt(seconds));
		timeLabel.text = (whole / 60) + ":" + (whole % 60).ToString("00");
	}
}
