using UnityEngine;

/// <summary>
/// The countdown to the match start.
/// </summary>
internal sealed class LobbyGameStartView : MonoBehaviour
{
	public UILabel timerLabel;

	public void SetTimer(float seconds)
	{
		timerLabel.text = Mathf.CeilToInt(seconds).ToString();
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
