/*
 * Command that sends the chained ClientPingsData to the network dispatcher as a SetClientPing
 * event.
 */
using Svelto.Command;
using Svelto.IoC;

internal sealed class GetClientPingsCommand : CommandBase, ICommand {
  [Inject]
  public EventDispatcher NetworkDispatcher { private get; set; }

  ClientPingsData PingsData;

  public ICommand Chain<T>(T aPayload) {
    // A payload of any other type becomes null through the as cast.
    PingsData = aPayload as ClientPingsData;
    return this;
  }

  public void Execute() {
    NetworkDispatcher.SendEvent(NetworkEvents.NetworkEvent.SetClientPing, PingsData);
  }
}
