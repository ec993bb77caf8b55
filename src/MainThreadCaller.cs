using System;
using UnityEngine;


public sealed class MainThreadCaller
{
    private static MainThreadCaller _instance;

    private MainThreadBehaviour _mainThreadBehaviour;

    public static MainThreadCaller Instance
    {
        get { return _instance; }
    }

    public static void Init()
    {
        // Calling Init again creates a new instance, but it reuses the existing GameObject and
        // behaviour, so only one queue ever exists.
        _instance = new MainThreadCaller();
        var go = GameObject.Find(StringPool.GetString(-685587264));
        if (go == null)
        {
            go = new GameObject(StringPool.GetString(-685587264));
        }
		// Reuses an existing MainThreadBehaviour if there is one, so repeated Init calls never add
		// a second component.
		if ((_instance._mainThreadBehaviour = go.GetComponent<MainThreadBehaviour>()) == null)
        {
            _instance._mainThreadBehaviour = go.AddComponent<MainThreadBehaviour>();
        }
    }
    
    //This method is used to push actions to the main thread. These actions are scheduled into a syncronized queue.
    public void PushAction(Action action)
    {
        _mainThreadBehaviour.Enqueue(action);
    }
}
