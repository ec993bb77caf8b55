/*
 * Polls the keyboard once per Execute and passes the keys pressed down that frame to every
 * registered KeyInputComponent through one event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Svelto.ES;

internal sealed class KeyInputPlugin : IInputPlugin, IComponent
{
    private Array keyCodes;
    private Dictionary<KeyCode, bool> pressedKeys;
    /// <summary>
    /// The event starts with an empty handler, so it can be raised even when no components are
    /// registered.
    /// </summary>
    private event Action<Dictionary<KeyCode, bool>> onKeysPressed = delegate(Dictionary<KeyCode, bool> keys)
    {
    };
    public KeyInputPlugin()
    {
        keyCodes = Enum.GetValues(typeof(KeyCode));
        pressedKeys = new Dictionary<KeyCode, bool>();
    }
    public void RegisterComponent(IInputComponent component)
    {
        if (component is KeyInputComponent)
        {
            onKeysPressed += (component as KeyInputComponent).HandleKeyInput;
        }
    }
    public void UnregisterComponent(IInputComponent component)
    {
        if (component is KeyInputComponent)
        {
            onKeysPressed -= (component as KeyInputComponent).HandleKeyInput;
        }
    }
    public void Execute()
    {
        // The same dictionary is cleared and reused on each call. Handlers see only this frame's
        // keys and must copy the dictionary to keep it. Keys missing from it were not pressed.
        pressedKeys.Clear();
        if (Input.anyKeyDown)
        {
            for (int i = 0; i < keyCodes.Length; i++)
            {
                KeyCode key = (KeyCode)keyCodes.GetValue(i);
                if (Input.GetKeyDown(key))
                {
                    pressedKeys[key] = true;
                }
            }
        }
        onKeysPressed(pressedKeys);
    }
}
