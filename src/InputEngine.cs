/*
 * Add registers a component with every plugin before the engine keeps it, and Remove undoes both
 * steps. Tick fills the same two input objects each time and hands those instances to every
 * component, so any axis not set here keeps its previous value.
 */
using System.Collections.Generic;
using Svelto.ES;
using Svelto.Ticker;
using UnityEngine;

/// <summary>
/// Every tick runs the input plugins, which hand their device's input to the components they
/// registered, then hands the character input read from the keyboard and mouse to every input
/// handler and the editing input to every editing component.
/// </summary>
internal sealed class InputEngine : IEngine<IInputComponent>, ITickable
{
	readonly ToggleState _toggleState;
	readonly IInputPlugin[] _plugins;
	readonly List<IInputComponent> _components = new List<IInputComponent>();
	readonly InputCharacterData _characterData = new InputCharacterData();
	readonly InputEditingData _editingData = new InputEditingData();

	public InputEngine(ToggleState toggleState, IInputPlugin[] plugins)
	{
		_toggleState = toggleState;
		_plugins = plugins;
	}

	public void Add(IInputComponent component)
	{
		foreach (IInputPlugin plugin in _plugins)
			plugin.RegisterComponent(component);
		_components.Add(component);
	}

	public void Remove(IInputComponent component)
	{
		foreach (IInputPlugin plugin in _plugins)
			plugin.UnregisterComponent(component);
		_components.Remove(component);
	}

	public void Tick(float deltaSec)
	{
		foreach (IInputPlugin plugin in _plugins)
			plugin.Execute();

		// Axis gives 1 with only D held, -1 with only A held, and 0 with both or neither.
		_characterData[CharacterInputAxis.HORIZONTAL] = Axis(KeyCode.D, KeyCode.A);
		_characterData[CharacterInputAxis.VERTICAL] = Axis(KeyCode.W, KeyCode.S);
		_characterData[CharacterInputAxis.JUMP] = Key(KeyCode.Space);
		// Holding both crouch keys still gives 1, because Max keeps the larger value instead of
		// adding them.
		_characterData[CharacterInputAxis.CROUCH] = Mathf.Max(Key(KeyCode.C), Key(KeyCode.LeftControl));
		_characterData[CharacterInputAxis.MOUSE_X] = Input.GetAxis("Mouse X");
		_characterData[CharacterInputAxis.MOUSE_Y] = Input.GetAxis("Mouse Y");
		_editingData[EditingInputAxis.MULTIPLIER_AND_TOGGLE_CURSOR] = Key(KeyCode.LeftShift);
		// The loop walks a copy of the list, so a handler that adds or removes components mid-tick
		// does not break it. Those changes show up next tick.
		foreach (IInputComponent component in _components.ToArray())
		{
			// A component of both kinds gets both inputs.
			if (component is IInputHandler)
				((IInputHandler)component).HandleCharacterInput(_characterData);
			if (component is ComponentBase)
				((ComponentBase)component).HandleEditingInput(_editingData);
		}
	}

	static float Axis(KeyCode positive, KeyCode negative)
	{
		return Key(positive) - Key(negative);
	}

	static float Key(KeyCode key)
	{
		return Input.GetKey(key) ? 1f : 0f;
	}
}
