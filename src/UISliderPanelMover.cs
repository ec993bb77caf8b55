using UnityEngine;

/// <summary>
/// Moves a panel wider than its view along with a slider.
/// </summary>
public class UISliderPanelMover : MonoBehaviour
{
	public Vector3 panelSize;
}
