/*
 * Server side of machine sync, sending data through a Unity BitStream.
 */
using UnityEngine;

public interface IMachineSyncServer
{
    void SendData(BitStream stream);
}
