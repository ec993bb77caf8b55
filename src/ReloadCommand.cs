/*
 * Command that asks the injected game event hub to reconnect to the server.
 */
using Svelto.Command;
using Svelto.IoC;

internal sealed class ReloadCommand : ICommand {
  [Inject]
  public GameEventHub Controller { private get; set; }
  
  public void Execute() {
    Controller.ReconnectToServer();
  }
}
