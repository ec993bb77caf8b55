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

		// Unlocks the cursor so the player can click the dialog's buttons.
		Screen.lockCursor = false;
	}

	internal void SetBodyText(string bodyContent)
	{
		bodyText.text = bodyContent;
	}

	public void Listen<T>(T arg1)
	{
		OnObject(arg1);
	}
	
	private void OnObject(object arg1)
	{   
		if (arg1 is ButtonType)
		{    
			// ButtonType is an enum, so Convert.ToInt32 turns the boxed value back into its number
			// before it is cast.
			ButtonType button = (ButtonType)Convert.ToInt32(arg1);

			if (button == ButtonType.QuitGame)
			{
				// SetCloseAction must be called before QuitGame is pressed, or this call throws
				// because the action is null.
				_onDisconnectPlayer();
			}
		}
	}

	internal void SetCloseAction(Action quitSimulation)
	{
		_onDisconnectPlayer = quitSimulation;
	}
}
