/*
 * Counts a lobby start countdown down and pushes the remaining seconds to a bound view on each
 * tick. Tick measures unscaled real time between ticks and ignores its delta argument.
 * BattleFlags.ShowsStartCountdown decides both the initial hidden state and whether the view
 * object is active. Once hidden, the timer stops updating the view.
 */
using System;

using UnityEngine;

internal sealed class LobbyStartTimer : Svelto.Ticker.ITickable

{

    /// <summary>
    /// Seconds left, clamped so it never drops below zero.
    /// </summary>
    private float remainingTime;



    /// <summary>
    /// Real time of the last update. It is set by StartTimer so that the first tick measures from
    /// the start; for example, a start of 10 s followed by a tick 0.5 s later shows 9.5.
    /// </summary>
    private float lastTickTime;



    private LobbyGameStartView view;



    private bool running;



    public Action OnClosed = delegate
    {
        return;
    }
    ;



    private bool hidden;



    public LobbyStartTimer()

    {

        // Starts hidden unless BattleFlags.ShowsStartCountdown() is true; Bind uses the same flag to
        // set the view's visibility.
        this.SetHidden(!BattleFlags.ShowsStartCountdown());

    }



    private void SetHidden(bool value)

    {

        this.hidden = value;

    }



    public bool IsHidden()

    {

        return this.hidden;

    }



    public void Bind(LobbyGameStartView startView)

    {

        this.view = startView;

        startView.gameObject.SetActive(BattleFlags.ShowsStartCountdown());

    }



    public void Tick(float delta)

    {

        if (this.view != null && this.running && !this.IsHidden())

        {

            float elapsed = Time.realtimeSinceStartup - this.lastTickTime;

            this.remainingTime -= elapsed;

            this.remainingTime = Mathf.Max(this.remainingTime, 0f);

            this.view.SetTimer(this.remainingTime);

            this.lastTickTime = Time.realtimeSinceStartup;

        }

    }



    /// <summary>
    /// Fires OnClosed once and then replaces it with an empty delegate, so a later Hide does not
    /// run the same handlers again.
    /// </summary>
    public void Hide()

    {

        if (this.view != null)

        {

            this.view.Close();

        }

        this.SetHidden(true);

        OnClosed();

        OnClosed = delegate
        {
            return;
        }
        ;

    }



    /// <summary>
    /// Closes and hides like Hide but leaves OnClosed untouched and does not fire it.
    /// </summary>
    public void HideQuietly()

    {

        if (this.view != null)

        {

            this.view.Close();

        }

        this.SetHidden(true);

    }



    /// <summary>
    /// A call while the countdown is already running restarts it from the given number of seconds.
    /// </summary>
    public void StartTimer(float seconds)

    {

        this.remainingTime = seconds;

        this.running = true;

        this.lastTickTime = Time.realtimeSinceStartup;

    }

}
