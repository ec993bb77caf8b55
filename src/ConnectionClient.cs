/*
 * Reports connection state changes by posting NetworkEvent notifications on an injected event bus
 * and logging a pooled message for each. Connect runs the whole connecting-to-connected sequence
 * synchronously, then sends the room-connected event with its payload through the room dispatcher.
 * The other methods each raise one status notification.
 */
using Svelto.DataStructures;

internal sealed class ConnectionClient : IConnectionStatusHandlerClient, INetworkConnectionClient
{
    private INetworkEventBus packetsDispatcher;

    private RoomEventDispatcher roomDispatcher;

    public ConnectionClient(INetworkEventBus inPacketsDispatcher, RoomEventDispatcher inRoomDispatcher)
    {
        this.packetsDispatcher = inPacketsDispatcher;
        this.roomDispatcher = inRoomDispatcher;
    }

    public void Connect(string inIpAddress, int inPort)
    {
        // The order matters: connecting-to-server, then connecting-to-room, then
        // connected-to-server via RaiseConnected. The room-connected event is sent only after the
        // server-connected notification.
        this.packetsDispatcher.Notify<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectingToServer);
        this.packetsDispatcher.Notify<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectingToRoom);
        Utility.Console.Log(StringPool.GetString(-685576812));
        this.RaiseConnected();
        // The same value 255 goes into the payload and is also the recipient argument of
        // SendToPlayer.
        RoomConnectedPayload roomPayload = new RoomConnectedPayload(255);
        this.roomDispatcher.SendToPlayer(NetworkEvents.NetworkEvent.OnConnectedToRoom, 255, roomPayload);
    }

    public void Disconnect()
    {
        // Shares OnDisconnected with the status-handler interface, so a local disconnect and a
        // reported one raise the same event.
        this.OnDisconnected();
    }

    public void RaiseConnected()
    {
        this.packetsDispatcher.Notify<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectedToServer);
        Utility.Console.Log(StringPool.GetString(-685576712));
    }

    public void OnConnectionFailed(string failureMessage)
    {
        // The failure text travels with the notification as its string payload.
        this.packetsDispatcher.Notify<NetworkEvents.NetworkEvent, string>(NetworkEvents.NetworkEvent.OnFailedToConnectToServer, failureMessage);
        Utility.Console.Log(StringPool.GetString(-685576734));
    }

    public void OnConnectionLost()
    {
        this.packetsDispatcher.Notify<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectionLost);
        Utility.Console.Log(StringPool.GetString(-685576758));
    }

    public void OnDisconnected()
    {
        this.packetsDispatcher.Notify<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnDisconnectedFromServer);
        Utility.Console.Log(StringPool.GetString(-685576912));
    }
}
