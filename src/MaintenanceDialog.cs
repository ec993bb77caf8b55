/*
 * Maintenance message dialog. Awake checks the label is assigned and unlocks the cursor. Messages
 * from the signal chain reach Listen, and only a QuitGame button message triggers the close
 * action.
 */
using System;
using UnityEngine;
using Svelto.SignalChain;

public sealed class MaintenanceDialog : MonoBehaviour, IChainListener
{
	public UILabel bodyText;

	private Action _onDisconnectPlayer;

	void Awake()
	{       
		if (bodyText == null)
		{
			Debug.LogException(new Exception(StringPool.GetString(-685587401)));
		}

		Screen.lockCursor = false;
	}

	internal void SetBodyText(string bodyContent)
	{
		bodyText.text = bodyContent;
	}

	/// <summary>
	/// Boxes any message type into an object, so OnObject can check it against ButtonType. A
	/// QuitGame message calls the delegate stored by SetCloseAction, so that method has to run
	/// first.
	/// </summary>
	public void Listen<T>(T message)
	{
		OnObject(message);
	}
	
	private void OnObject(object message)
	{   
		if (message is ButtonType)
		{    
			ButtonType button = (ButtonType)message;

			if (button == ButtonType.QuitGame)
			{
				_onDisconnectPlayer();
			}
		}
	}

	internal void SetCloseAction(Action quitSimulation)
	{
		_onDisconnectPlayer = quitSimulation;
	}
}
