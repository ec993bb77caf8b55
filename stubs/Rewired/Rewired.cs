// Stand-in for the input-mapping library (Rewired): the controller kinds and the map types that a mapping handler names.
namespace Rewired
{
	public enum ControllerType
	{
		Keyboard,
		Mouse,
		Joystick,
		Custom
	}

	/// <summary>One controller's set of bindings for a player.</summary>
	public class ControllerMap
	{
	}

	/// <summary>One binding inside a controller map: an action on an element of the controller.</summary>
	public class ActionElementMap
	{
	}
}
