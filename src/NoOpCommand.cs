/*
 * Command that accepts any chained parameter and does nothing when executed, usable wherever an
 * ICommand is needed.
 */
using Svelto.Command;
using Svelto.IoC;

internal sealed class NoOpCommand : CommandBase, ICommand {
  [Inject]
  public ExplosionEffectService ExplosionEffects { private get; set; }

  [Inject]
  public ExplosionDataProvider Grids { private get; set; }

  [Inject]
  public CommandFactory CommandFactory { private get; set; }

  /// <summary>
  /// Returns itself so it can sit in a chain like other commands.
  /// </summary>
  public ICommand Chain<T>(T aParameter) {
    return this;
  }

  public void Execute() {
  }
}
