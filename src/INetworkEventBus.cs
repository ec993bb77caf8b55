/*
 * Event bus keyed by an event id of any type: attach or detach commands, and notify with no data,
 * one typed value, or an object array.
 */
using Svelto.Command;

internal interface INetworkEventBus
{
    void DispatchCommand<T>(T eventId, ICommand command);
    void UnregisterCommand<T>(T eventId, ICommand command);
    void Notify<T>(T eventId);
    void Notify<T, U>(T eventId, U data);
    void Notify<T>(T eventId, object[] data);
}
