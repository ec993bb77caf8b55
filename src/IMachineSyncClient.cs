/*
 * Client side of machine sync, receiving data from a Unity BitStream.
 */
using UnityEngine;

public interface IMachineSyncClient
{
    void ReceiveData(BitStream stream);
}
