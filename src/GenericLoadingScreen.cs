using UnityEngine;

/// <summary>
/// The loading overlay, with its text.
/// </summary>
public class GenericLoadingScreen : MonoBehaviour
{
	public UILabel label;

	public string text
	{
		get { return label.text; }
		set { label.text = value; }
	}
}
