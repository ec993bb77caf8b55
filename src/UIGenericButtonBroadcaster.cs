using Svelto.SignalChain;
using UnityEngine;

/// <summary>
/// A button that sends its button type up the signal chain when clicked, from its listener when
/// one is set.
/// </summary>
public class UIGenericButtonBroadcaster : MonoBehaviour
{
	public ButtonType buttonType;
	public Transform listener;

	void OnClick()
	{
		new SignalChain(listener != null ? listener : transform).Send(buttonType);
	}
}
