// Stand-in for the game engine's Input: the keys the host or a test holds, and the mouse and wheel it moves, during the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> _pending = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> _previous = new HashSet<KeyCode>();

		static Vector3 _pendingMouse;
		static Vector3 _mouse;

		public static Vector3 mousePosition;

		/// <summary>Holds the key during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			_pending.Add(key);
		}

		/// <summary>Moves the mouse by the deltas and turns the wheel during the next frame.</summary>
		public static void MoveMouse(float x, float y, float wheel)
		{
			_pendingMouse = new Vector3(x, y, wheel);
		}

		internal static void BeginFrame()
		{
			_held.Clear();
			_held.UnionWith(_pending);
			_pending.Clear();
			_mouse = _pendingMouse;
			_pendingMouse = Vector3.zero;
			mousePosition = mousePosition + new Vector3(_mouse.x, _mouse.y, 0f);
		}

		internal static void EndFrame()
		{
			_previous.Clear();
			_previous.UnionWith(_held);
		}

		internal static void Reset()
		{
			_pending.Clear();
			_held.Clear();
			_previous.Clear();
			_pendingMouse = Vector3.zero;
			_mouse = Vector3.zero;
			mousePosition = Vector3.zero;
		}

		public static bool GetKey(KeyCode key)
		{
			return _held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return _held.Contains(key) && !_previous.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !_held.Contains(key) && _previous.Contains(key);
		}

		public static bool anyKey
		{
			get { return _held.Count > 0; }
		}

		public static bool anyKeyDown
		{
			get
			{
				foreach (KeyCode key in _held)
				{
					if (!_previous.Contains(key))
						return true;
				}
				return false;
			}
		}

		public static bool GetMouseButton(int button)
		{
			return GetKey(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return GetKeyDown(KeyCode.Mouse0 + button);
		}

		/// <summary>The mouse's deltas this frame ("Mouse X", "Mouse Y", "Mouse ScrollWheel"); other axes rest at 0.</summary>
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Mouse X":
					return _mouse.x;
				case "Mouse Y":
					return _mouse.y;
				case "Mouse ScrollWheel":
					return _mouse.z;
			}
			return 0f;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2
	}
}
