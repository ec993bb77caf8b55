using UnityEngine;

/// <summary>
/// The match clock on the HUD.
/// </summary>
internal sealed class GameTimer : MonoBehaviour
{
	public UILabel timeLabel;

	public void SetTime(float seconds)
	{
		int whole = Mathf.Max(0, Mathf.CeilToInt(seconds));
		timeLabel.text = (whole / 60) + ":" + (whole % 60).ToString("00");
	}
}
