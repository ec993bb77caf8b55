/*
 * Fetches the last battle's score through a service request and, once the data arrives, raises the
 * shown event. RefreshScoreView feeds the range widget and asks the navigator to show this screen.
 * The loaded flag tracks the request: it is false while the request is pending and true after
 * success or failure. Navigator and ServiceRequests are injected and must be set before
 * RequestScore or RefreshScoreView runs.
 */
using System;
using System.Runtime.CompilerServices;
using Svelto.ES;
using Svelto.ServiceLayer;
using UnityEngine;

internal sealed class LastBattleScoreView : ScoreBaseView, Svelto.ES.IComponent

{

    private bool loaded;



    [Svelto.IoC.Inject]

    public BuildModePresenter Navigator

    {

        private get { return navigator; }

        set { navigator = value; }

    }



    [Svelto.IoC.Inject]

    public Svelto.ServiceLayer.IServiceRequestFactory ServiceRequests

    {

        private get { return serviceRequests; }

        set { serviceRequests = value; }

    }



    private BattleScoreData scoreData;



    private BuildModePresenter navigator;



    private IServiceRequestFactory serviceRequests;



    /// <summary>
    /// Starts as an empty delegate, so invoking it never meets null even when no handler is
    /// attached.
    /// </summary>
    private Action shown = delegate
    {
        return;
    }
    ;



    /// <summary>
    /// Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
    /// handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]

    public void AddShown(Action handler)

    {

        shown += handler;

    }



    [MethodImpl(MethodImplOptions.Synchronized)]

    public void RemoveShown(Action handler)

    {

        shown -= handler;

    }



    public GuiScreens GetScreen()

    {

        return GuiScreens.LastBattleScore;

    }



    public TopBarStyle GetTopBarStyle()

    {

        return TopBarStyle.OffScreen;

    }



    public ShortCutMode GetShortCutMode()

    {

        return ShortCutMode.AnyKeyClear;

    }



    public bool IsVisible()

    {

        return true;

    }



    public bool IsLoaded()

    {

        return this.loaded;

    }



    /// <summary>
    /// Clears loaded before the request goes out. Both the success and the failure callbacks set it
    /// back to true, so IsLoaded becomes true once the request has been answered either way.
    /// </summary>
    public void RequestScore()

    {

        this.loaded = false;

        ScoreRequest request = this.ServiceRequests.Create<ScoreRequest>();

        request.SetAnswer(new ServiceAnswer<BattleScoreData>(this.OnScoreReceived, delegate(ServiceBehaviour behaviour)
        {
            Utility.Console.Log(StringPool.GetString(-685595099));

            this.loaded = true;

            // On failure the score data is reset before the standard error window appears.
            this.scoreData.Reset();

            ErrorWindow.ShowStandardErrorWindow(behaviour);
        }
        ));

        request.Execute();

        Utility.Console.Log(StringPool.GetString(-685594975));

    }



    public void RefreshScoreView()

    {

        // Shows the screen only for a positive score and a rangeFrom above zero and below rangeTo,
        // for example rangeFrom 3 and rangeTo 5.
        if (this.RangeWidget != null && this.scoreData.score > 0u && this.scoreData.rangeTo > this.scoreData.rangeFrom && this.scoreData.rangeFrom > 0u)

        {

            this.RangeWidget.SetValues(this.scoreData.rangeFrom, this.scoreData.rangeTo);

            this.Navigator.HandleGuiInput(GuiScreens.LastBattleScore, GuiInputType.Show);

        }

    }



    /// <summary>
    /// Starts the widget's show animations and returns a default handle, so callers get no handle
    /// to follow the animation.
    /// </summary>
    public AnimationHandle GetSession()

    {

        this.RangeWidget.PlayShowAnimations();

        return default(AnimationHandle);

    }



    /// <summary>
    /// Starts the widget's hide animations and always returns false.
    /// </summary>
    public bool IsEnabled()

    {

        this.RangeWidget.PlayHideAnimations();

        return false;

    }



    /// <summary>
    /// A missing widget counts as not active instead of throwing.
    /// </summary>
    public bool IsActive()

    {

        return this.RangeWidget != null && this.RangeWidget.IsActive();

    }



    /// <summary>
    /// Data is stored and loaded is set before shown fires, so handlers can read the new score.
    /// </summary>
    private void OnScoreReceived(BattleScoreData data)

    {

        Utility.Console.Log(string.Concat(new object[] { StringPool.GetString(-685594882), data.ryv, StringPool.GetString(-685595077), data.score }));

        this.scoreData = data;

        this.loaded = true;

        this.shown();

    }



    public RangeUpWidget RangeWidget;

}
