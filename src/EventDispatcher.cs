/*
 * Dispatch binds a network event to a command, and Send transmits either an attack event or a
 * network message; the generic overload is restricted to AttackEvent types.
 */
using Svelto.Command;

internal interface EventDispatcher
{
    void DispatchEvent(NetworkEvents.NetworkEvent networkEvent, ICommand command);
    void DispatchEvent<T>(NetworkEvents.NetworkEvent networkEvent, ICommand command) where T : AttackEvent;
    void SendEvent(NetworkEvents.NetworkEvent networkEvent, AttackEvent data);
    void SendEvent(NetworkEvents.NetworkEvent networkEvent, NetworkMessage message);
}
