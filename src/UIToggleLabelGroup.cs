using UnityEngine;

/// <summary>
/// A group of toggle buttons of which one is selected.
/// </summary>
public class UIToggleLabelGroup : MonoBehaviour
{
	public UIButton[] buttonGOs;

	public void SelectedButton(GameObject selected)
	{
		foreach (UIButton button in buttonGOs)
		{
			if (button != null)
			{
				button.state = (button.tweenTarget == selected) ? UIButtonColor.State.Pressed : UIButtonColor.State.Normal;
			}
		}
	}
}
