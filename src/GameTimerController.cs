/*
 * Shows the game timer once, when the lobby start timer closes, unless the game mode hides it. It
 * also forwards time updates to that timer.
 */
using Svelto.IoC;

internal sealed class GameTimerController : CollectorBase {
  GameTimer _timer;
  bool _timerShown;

  [Inject]
  public LobbyStartTimer Lifecycle { private get; set; }

  public void OnDependenciesInjected() {
    Lifecycle.OnClosed += () => {
      // _timerShown stops a repeated OnClosed from re-showing the timer. _timer is dereferenced
      // here, so SetTimer must run first.
      if (!GameModeRules.HidesTimer(BattleFlags.GetGameMode()) && !_timerShown && _timer.gameObject != null) {
        _timer.gameObject.SetActive(true);
        _timerShown = true;
      }
    };
  }

  public void SetTimer(GameTimer aTimer) {
    _timer = aTimer;
  }

  public void ApplyTime(float aTime) {
    // Time updates that arrive before SetTimer are dropped.
    if (_timer != null) {
      _timer.SetTime(aTime);
    }
  }
}
