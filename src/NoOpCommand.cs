using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// A command whose parameter is ignored and whose Execute does nothing; the injected services are
/// unused.
/// </summary>
internal sealed class NoOpCommand : CommandBase, ICommand {
  [Inject]
  public ExplosionEffectService NetworkClient { private get; set; }

  [Inject]
  public ExplosionDataProvider PlayerState { private get; set; }

  [Inject]
  public CommandFactory TimeService { private get; set; }

  public ICommand Chain<T>(T aParameter) {
    return this;
  }

  public void Execute() {
  }
}
