/*
 * Runs queued actions on Unity's main thread. Enqueue can be called from any thread through the
 * thread-safe queue. Each Update drains every pending action and invokes it.
 */
using UnityEngine; 
using System; 
using System.Collections.Generic;

public class MainThreadBehaviour : MonoBehaviour
{
    ThreadSafeQueue<Action> _actionsQueue = new ThreadSafeQueue<Action>();

	public void Enqueue(Action action)
    {
        _actionsQueue.Enqueue(action);
    }

    void Awake()
    {
        _actionsQueue = new ThreadSafeQueue<Action>();
    }

    void Update()
    {
        if (_actionsQueue.Count > 0)
        {
            List<Action> actionsAvailable = _actionsQueue.DequeueAll();

            foreach (var action in actionsAvailable)
            {
                action.Invoke();
            }
        }
    }
}
