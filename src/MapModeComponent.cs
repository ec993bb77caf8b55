/*
 * Relays mode-switch requests to subscribers. Its delegate starts as a shared static no-op that
 * OnSwitch subscribers are added to. Since subscribers cannot remove that no-op, SwitchMode works
 * with none attached.
 */
using System;
using Svelto.ES;

public class MapModeComponent : IModeSwitchInput, IInputComponent, IComponent
{
	public event Action<MMode> OnSwitch {
		add {
			_onSwitch += value;
		}
		remove {
			_onSwitch -= value;
		}
	}
	
	private MMode _mode;
	private Action<MMode> _onSwitch;
	private static Action<MMode> _switchingMode;
	
	public MapModeComponent()
	{
		if (_switchingMode == null)
		{
			_switchingMode = OnModeSwitching;
		}
		_onSwitch = _switchingMode;
	}
	
	public void SwitchMode(MMode mode)
	{
		_onSwitch(mode);
	}
	
	private static void OnModeSwitching(MMode switchMMode)
	{
	}
}
