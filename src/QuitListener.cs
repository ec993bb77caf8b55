/*
 * Passes Unity's application-quit event to a QuitHandler given through SetQuitHandler, sending
 * either the normal or the final quit signal depending on the static finalQuit flag.
 */
using System;
using Utility;
using UnityEngine;


public sealed class QuitListener : MonoBehaviour
{

    /// <summary>
    /// Static, so it is shared by every instance; when true, quitting sends the final signal
    /// instead of the normal one.
    /// </summary>
    public static bool finalQuit = false;

    private QuitHandler shutdownManager;

    internal void SetQuitHandler(QuitHandler shutdownManager)
    {
        this.shutdownManager = shutdownManager;
    }

    private QuitHandler ShutdownManager()
    {
        return shutdownManager;
    }

    void Start()
    {
        Utility.Console.Log("Quit Listener Started!");
    }

    void OnApplicationQuit()
    {
        Utility.Console.Log("ApplicationQuit Called!");
        // With no handler assigned, quitting only logs.
        if (ShutdownManager() != null)
        {
            if (!finalQuit)
            {
                ShutdownManager().OnApplicationQuitSignal();
            }
            else
            {
                ShutdownManager().OnFinalApplicationQuitSignal();
            }
        }
    }

}
