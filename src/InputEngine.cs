using System.Collections.Generic;
using Svelto.ES;
using Svelto.Ticker;
using UnityEngine;

/// <summary>
/// Every tick runs the input plugins, which hand their device's input to the components they
/// registered, then hands the character movement read from the keyboard to every input handler.
/// </summary>
internal sealed class InputEngine : IEngine<IInputComponent>, ITickable
{
	readonly ToggleState _toggleState;
	readonly IInputPlugin[] _plugins;
	readonly List<IInputHandler> _handlers = new List<IInputHandler>();
	readonly InputCharacterData _characterData = new InputCharacterData();

	public InputEngine(ToggleState toggleState, IInputPlugin[] plugins)
	{
		_toggleState = toggleState;
		_plugins = plugins;
	}

	public void Add(IInputComponent component)
	{
		foreach (IInputPlugin plugin in _plugins)
			plugin.RegisterComponent(component);
		if (component is IInputHandler)
			_handlers.Add((IInputHandler)component);
	}

	public void Remove(IInputComponent component)
	{
		foreach (IInputPlugin plugin in _plugins)
			plugin.UnregisterComponent(component);
		if (component is IInputHandler)
			_handlers.Remove((IInputHandler)component);
	}

	public void Tick(float deltaSec)
	{
		foreach (IInputPlugin plugin in _plugins)
			plugin.Execute();

		_characterData[CharacterInputAxis.HORIZONTAL] = Axis(KeyCode.D, KeyCode.A);
		_characterData[CharacterInputAxis.VERTICAL] = Axis(KeyCode.W, KeyCode.S);
		foreach (IInputHandler handler in _handlers.ToArray())
			handler.HandleCharacterInput(_characterData);
	}

	static float Axis(KeyCode positive, KeyCode negative)
	{
		return (Input.GetKey(positive) ? 1f : 0f) - (Input.GetKey(negative) ? 1f : 0f);
	}
}
