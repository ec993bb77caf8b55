using Svelto.SignalChain;
using UnityEngine;

/// <summary>
/// A toggle button that sends its value up the signal chain when clicked.
/// </summary>
public class UIToggleButtonBroadcaster : MonoBehaviour
{
	public uint sendValue;
	public GameObject toggleObject;

	void OnClick()
	{
		new SignalChain(transform).Send(sendValue);
	}
}
