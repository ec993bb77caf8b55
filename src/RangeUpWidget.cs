using UnityEngine;

/// <summary>
/// The last battle score screen's widget: the two ends of the score's range. Hidden until its
/// show animation plays.
/// </summary>
internal sealed class RangeUpWidget : MonoBehaviour
{
	public UILabel fromLabel;
	public UILabel toLabel;

	void Awake()
	{
		gameObject.SetActive(false);
	}

	public void SetValues(uint from, uint to)
	{
		fromLabel.text = from.ToString();
		toLabel.text = to.ToString();
	}

	public void PlayShowAnimations()
	{
		gameObject.SetActive(true);
	}

	public void PlayHideAnimations()
	{
		gameObject.SetActive(false);
	}

	public bool IsActive()
	{
		return gameObject.activeSelf;
	}
}
