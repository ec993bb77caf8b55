using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands the mouse wheel's turn on each Execute to every registered wheel handler.
/// </summary>
internal sealed class MouseInputPlugin : IInputPlugin
{
	readonly List<IHandleMouseWheel> _wheelHandlers = new List<IHandleMouseWheel>();

	public void Execute()
	{
		float wheel = Input.GetAxis("Mouse ScrollWheel");
		foreach (IHandleMouseWheel handler in _wheelHandlers.ToArray())
			handler.HandleWheel(wheel);
	}

	public void RegisterComponent(IInputComponent component)
	{
		if (component is IHandleMouseWheel)
			_wheelHandlers.Add((IHandleMouseWheel)component);
	}

	public void UnregisterComponent(IInputComponent component)
	{
		if (component is IHandleMouseWheel)
			_wheelHandlers.Remove((IHandleMouseWheel)component);
	}
}
