/*
 * Turns game events into named text events and sends them through OwGameEventsDllWrapper on
 * EventSystemSource.Channel, but only when a config flag read in OnDependenciesInjected is set.
 * The injected sources must all be in place before that method runs, since it subscribes to
 * objective, stacking, object, death, spawn, cube and health events on them. Each handler joins a
 * string array in one shared StringBuilder and sends the result as an event's data only while
 * printDebugInfo is true. Tick advances the cooldown and hook timers, updates which players are
 * near the local base, and tracks which players are close to each enemy. The stacking handler
 * reads some of the state that Tick writes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using OWGameEvents;
using Svelto.DataStructures;
using Svelto.IoC;
using Svelto.Ticker;
using UnityEngine;
/// <summary>
/// ITickable supplies Tick(deltaTime), and every timer field below counts in the same units as that
/// deltaTime.
/// </summary>
public class OWRunTimeDataCollector : CollectorBase, ITickable
{
    /// <summary>
    /// Running health total of the local team's base: OnTargetHealthSet sets the baseline and
    /// HandleTargetHealthChanged adds each delta to it.
    /// </summary>
    int numberOfDroidsInPlayerStackingRange = 0;
    /// <summary>
    /// Running health total of the other side's base, kept the same way as the local one above.
    /// </summary>
    int numberOfPlayersInDroidStackingRange = 0;
    /// <summary>
    /// Alarm threshold for the local base, set to a quarter of its baseline by integer division
    /// (baseline 1003 gives 250).
    /// </summary>
    int numberOfDroidsInPlayerStackingRangeEnemies = 0;
    /// <summary>
    /// Alarm threshold for the other base, also a quarter of its baseline.
    /// </summary>
    int numberOfPlayersInDroidStackingRangeEnemies = 0;
    /// <summary>
    /// Written once in OnDependenciesInjected. When false, no callbacks are registered and Tick
    /// returns at once.
    /// </summary>
    bool doCollect= false;
    /// <summary>
    /// Backing fields for the [Inject] properties below. They stay null until injection, so nothing
    /// may use them before OnDependenciesInjected.
    /// </summary>
    CoreRegistry mGame_TeamStateSource_C = null;
    ObjectEvents mGame_ObjectEventSource_C = null;
    TargetEvents mGame_TargetEventSource_C = null;
    PlayerLifeEvents mGame_LifeEventSource_C = null;
    PlayerIdentity mGame_IdentitySource_C = null;
    DamageEventSource mGame_TeamEventSource_C = null;
    TransformProvider mGame_TransformSource_C = null;
    GameClock mGame_ClockSource_C = null;
    EventSystem mGame_EventSystemSource_C = null;
    EntityEvents mGame_EntityEventSource_C = null;
    ScoreCalculator mGame_TargetIndexSource_C = null;

    /// <summary>
    /// Maps a playerIndex to the stackingPlayerIndex of its latest negative stacking event; later
    /// events overwrite the entry.
    /// </summary>
    Dictionary<int, int> playerUnderHook = new Dictionary<int, int>();
    /// <summary>
    /// Maps an enemy player ID to the set of player IDs Tick last found within squared distance
    /// 2500 of it. An empty set means no one is near.
    /// </summary>
    Dictionary<int, HashSet<int>> hookedPlayers = new Dictionary<int, HashSet<int>>();
    /// <summary>
    /// For each stackingPlayerIndex that had a positive stacking event, the time since its last
    /// refresh. Tick removes the entry once that time reaches 0.5.
    /// </summary>
    Dictionary<int, float> unitHookTimers = new Dictionary<int, float>();


    /// <summary>
    /// Players that Tick found within squared distance 22500 of the local team's base; OnStacking
    /// reads it.
    /// </summary>
    HashSet<int> playersInBaseStacking = new HashSet<int>();

    /// <summary>
    /// Scratch lists for Tick. Keys are collected here during enumeration because a Dictionary
    /// cannot be changed while it is being enumerated.
    /// </summary>
    private static List<int> sUnitsToRemoveFromHookTimer_L = new List<int>();
    private static List<int> sUnitsToIncrementHook_L = new List<int>();
    /// <summary>
    /// Starts true and is set false by OnReset. Every send is gated on it, so after a reset
    /// payloads are still built but never sent.
    /// </summary>
    bool printDebugInfo = true;
    /// <summary>
    /// Cooldown for events about the local team's base, shared by OnCubesDamaged and
    /// HandleTargetHealthChanged. Starting at 5 lets the first qualifying event fire at once;
    /// firing resets it to 0, so at most one such event goes out every 5 units of time.
    /// </summary>
    float enemyBaseThreatLevel = 5.0f;
    /// <summary>
    /// Cooldown for events about the other side's base, used the same way as the one above.
    /// </summary>
    float playerBaseThreatLevel = 5.0f;


    /// <summary>
    /// One builder shared by every handler. Each use clears it with Length = 0 and reads it with
    /// ToString before the handler returns, so uses must not overlap.
    /// </summary>
    private static StringBuilder sStringBuilder = new StringBuilder();

    /// <summary>
    /// Each dependency has an internal setter for the injector and a private getter, so only this
    /// class reads it.
    /// </summary>
    [Inject]
    internal CoreRegistry TeamStateSource
    {
        private get { return mGame_TeamStateSource_C; }
        set { mGame_TeamStateSource_C = value; }
    }
    [Inject]
    internal ObjectEvents ObjectEventSource
    {
        private get { return mGame_ObjectEventSource_C; }
        set { mGame_ObjectEventSource_C = value; }
    }
    [Inject]
    internal TargetEvents TargetEventSource
    {
        private get { return mGame_TargetEventSource_C; }
        set { mGame_TargetEventSource_C = value; }
    }
    [Inject]
    internal PlayerLifeEvents LifeEventSource
    {
        private get { return mGame_LifeEventSource_C; }
        set { mGame_LifeEventSource_C = value; }
    }
    [Inject]
    internal PlayerIdentity IdentitySource
    {
        private get { return mGame_IdentitySource_C; }
        set { mGame_IdentitySource_C = value; }
    }
    [Inject]
    internal DamageEventSource TeamEventSource
    {
        private get { return mGame_TeamEventSource_C; }
        set { mGame_TeamEventSource_C = value; }
    }
    [Inject]
    internal TransformProvider TransformSource
    {
        private get { return mGame_TransformSource_C; }
        set { mGame_TransformSource_C = value; }
    }

    /// <summary>
    /// ClockSource's getter is internal, not private like the others; every payload reads the
    /// current time from it.
    /// </summary>
    [Inject]
    internal GameClock ClockSource
    {
        get { return mGame_ClockSource_C; }
        set { mGame_ClockSource_C = value; }
    }

    [Inject]
    internal EventSystem EventSystemSource
    {
        private get { return mGame_EventSystemSource_C; }
        set { mGame_EventSystemSource_C = value; }
    }

    [Inject]
    internal EntityEvents EntityEventSource
    {
        private get { return mGame_EntityEventSource_C; }
        set { mGame_EntityEventSource_C = value; }
    }

    [Inject]
    internal ScoreCalculator TargetIndexSource
    {
        private get { return mGame_TargetIndexSource_C; }
        set { mGame_TargetIndexSource_C = value; }
    }

    /// <summary>
    /// Runs after injection. If the config flag is off it returns before subscribing to anything,
    /// which leaves the collector inert because Tick also checks doCollect.
    /// </summary>
    public void OnDependenciesInjected()
    {
        doCollect = Config.IsSet(StringPool.GetString(-685586849));

        if (!doCollect)
        {
            return;
        }

        // Callbacks are registered first. OnReset is hooked afterwards so that a reset only
        // switches off sending, not event handling.
        registerCallbacks();

        EventSystemSource.OnReset(OnReset);
    }

    /// <summary>
    /// Subscribes every handler. It dereferences each injected source, so all of them must be set
    /// before it runs.
    /// </summary>
    private void registerCallbacks()
    {
        // Only PlayerEntity and AlignmentLockComponent objectives get handlers; other objective
        // types are ignored. A PlayerEntity gets both success and failure handlers, an
        // AlignmentLockComponent only a success handler.
        EntityEventSource.OnObjectiveStateChanged((objective) =>
        {
            if (objective is PlayerEntity)
            {
                PlayerEntity captureRelicObjective = (PlayerEntity)objective;
                captureRelicObjective.OnObjectiveSucceeded(() =>
                {
                    StringBuilder sb = sStringBuilder;
                    string event_name = StringPool.GetString(-685578487);
                    // Four-part payload: two StringPool entries, the clock time, and a closing
                    // entry. The first and last entries are the same in every payload in this
                    // class.
                    string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };

                    // Clears whatever the previous handler left in the shared builder.
                    sb.Length = 0;
                    for (int i = 0; i < str_arr.Length; i++)
                    {
                        sb.Append(str_arr[i]);

                    }

                    // The payload is built before this check, so when sending is off only the
                    // native call is skipped.
                    if (printDebugInfo)
                    {
                        // The event's name and data are converted with
                        // MachineRootFinder.String2Char8 before being set, and the event is passed
                        // by ref to the native trigger.
                        OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();
                        my_event.SetName(MachineRootFinder.String2Char8(event_name));
                        my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                        OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                    }
                });
                captureRelicObjective.OnObjectiveFailed(OnCaptureObjectiveFailed);
            }
            else if (objective is AlignmentLockComponent)
            {
                AlignmentLockComponent destroyNexusObjective = (AlignmentLockComponent)objective;
                destroyNexusObjective.OnObjectiveSucceeded(() =>
                {
                    StringBuilder sb = sStringBuilder;
                    string event_name = StringPool.GetString(-685578407);
                    string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };

                    sb.Length = 0;
                    for (int i = 0; i < str_arr.Length; i++)
                    {
                        sb.Append(str_arr[i]);

                    }
                    if (printDebugInfo)
                    {
                        OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();
                        my_event.SetName(MachineRootFinder.String2Char8(event_name));
                        my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                        OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                    }
                });
            }
        });

        // Handles stacking between two player indices. A positive stackingUnitCount starts or
        // refreshes a hook timer, a negative one reports and updates hook state, and zero does
        // nothing.
        TargetEventSource.OnStacking((playerIndex, stackingPlayerIndex, stackingUnitCount, type) =>
        {
            bool playerIndexIsLocal = TeamStateSource.IsLocalPlayer(playerIndex);
            bool stackingPlayerIndexIslocal = TeamStateSource.IsLocalPlayer(stackingPlayerIndex);

            StringBuilder sb = sStringBuilder;
            sb.Length = 0;
            if (stackingUnitCount > 0)
            {
                // Positive events count only when one side is the local player and the type is not
                // FusionShield.
                if ((playerIndexIsLocal || stackingPlayerIndexIslocal) && type != TargetType.FusionShield)
                {
                    // Only the first positive event for a stackingPlayerIndex sends an event;
                    // later ones just reset its timer to 0. For example, events at times 0 and 0.3
                    // send once, and the timer then expires 0.5 after the last refresh.
                    if (!unitHookTimers.ContainsKey(stackingPlayerIndex))
                    {
                        // When playerIndex is local, the payload names the stacking player;
                        // otherwise it names playerIndex, under a different event name.
                        if (playerIndexIsLocal)
                        {
                            string event_name = StringPool.GetString(-685579892);
                            string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685579792), Convert.ToString(stackingUnitCount), StringPool.GetString(-685580261),
                            StringPool.GetString(-685580233),
                            IdentitySource.GetPlayerName(stackingPlayerIndex), StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };

                            sb.Length = 0;
                            for (int i = 0; i < str_arr.Length; i++)
                            {
                                sb.Append(str_arr[i]);

                            }
                            if (printDebugInfo)
                            {
                                OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();
                                my_event.SetName(MachineRootFinder.String2Char8(event_name));
                                my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                                OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                            }
                        }
                        else
                        {
                            string event_name = StringPool.GetString(-685579816);
                            string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685579792), Convert.ToString(stackingUnitCount), StringPool.GetString(-685580261),
                            StringPool.GetString(-685580199),
                            IdentitySource.GetPlayerName(playerIndex), StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };

                            sb.Length = 0;
                            for (int i = 0; i < str_arr.Length; i++)
                            {
                                sb.Append(str_arr[i]);

                            }
                            if (printDebugInfo)
                            {
                                OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                                my_event.SetName(MachineRootFinder.String2Char8(event_name));
                                my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                                OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                            }
                        }
                        // Starting the timer here makes this branch skip until Tick removes the
                        // entry.
                        unitHookTimers.Add(stackingPlayerIndex, 0.0f);
                    }
                    else
                    {
                        unitHookTimers[stackingPlayerIndex] = 0.0f;
                    }
                }
            }
            else if (stackingUnitCount < 0)
            {
                // Negative count where the stacking player is local: send the event, then a
                // low-health event if that player's health ratio is below 0.25.
                if (stackingPlayerIndexIslocal)
                {
                    string event_name = StringPool.GetString(-685579837);
                    string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685579978), Convert.ToString(stackingUnitCount), StringPool.GetString(-685580261),
                                                           StringPool.GetString(-685580199), IdentitySource.GetPlayerName(playerIndex), StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                    sb.Length = 0;
                    for (int i = 0; i < str_arr.Length; i++)
                    {
                        sb.Append(str_arr[i]);

                    }
                    if (printDebugInfo)
                    {
                        OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                        my_event.SetName(MachineRootFinder.String2Char8(event_name));
                        my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                        OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                    }
                    if (TargetEventSource.GetHealthRatio(stackingPlayerIndex) < 0.25f)
                    {
                        string health_event_name = StringPool.GetString(-685580016);
                        // The ratio is sent as a percentage; a ratio of 0.2 is written as "20".
                        string[] health_str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685579912), (TargetEventSource.GetHealthRatio(stackingPlayerIndex) * 100f).ToString(),
                                                           StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                        sb.Length = 0;
                        for (int i = 0; i < health_str_arr.Length; i++)
                        {
                            sb.Append(health_str_arr[i]);

                        }
                        if (printDebugInfo)
                        {
                            OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                            my_event.SetName(MachineRootFinder.String2Char8(health_event_name));
                            my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                            OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                        }
                    }
                }
                else if (playerIndexIsLocal)
                {
                    string event_name = StringPool.GetString(-685579935);
                    string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685579978), Convert.ToString(stackingUnitCount), StringPool.GetString(-685580261),
                                                           StringPool.GetString(-685580233), IdentitySource.GetPlayerName(stackingPlayerIndex), StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                    sb.Length = 0;
                    for (int i = 0; i < str_arr.Length; i++)
                    {
                        sb.Append(str_arr[i]);

                    }
                    if (printDebugInfo)
                    {
                        OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                        my_event.SetName(MachineRootFinder.String2Char8(event_name));
                        my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                        OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                    }
                    if (TargetEventSource.GetHealthRatio(stackingPlayerIndex) < 0.25f)
                    {
                        string health_event_name = StringPool.GetString(-685579948);
                        string[] health_str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685579912), (TargetEventSource.GetHealthRatio(stackingPlayerIndex) * 100f).ToString(),
                                                           StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                        sb.Length = 0;
                        for (int i = 0; i < health_str_arr.Length; i++)
                        {
                            sb.Append(health_str_arr[i]);

                        }
                        if (printDebugInfo)
                        {
                            OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                            my_event.SetName(MachineRootFinder.String2Char8(health_event_name));
                            my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                            OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                        }
                    }
                }
                else if (TargetEventSource.GetHealthRatio(stackingPlayerIndex) < 0.25f)
                {
                    if (!TeamStateSource.IsOnLocalTeam(TargetType.Player, stackingPlayerIndex))
                    {
                        string event_name = StringPool.GetString(-685579948);
                        string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685579912), (TargetEventSource.GetHealthRatio(stackingPlayerIndex) * 100f).ToString(),
                                                           StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                        sb.Length = 0;
                        for (int i = 0; i < str_arr.Length; i++)
                        {
                            sb.Append(str_arr[i]);

                        }
                        if (printDebugInfo)
                        {
                            OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                            my_event.SetName(MachineRootFinder.String2Char8(event_name));
                            my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                            OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                        }
                    }
                }

                // Recorded for every negative event, whichever branch ran above. It happens before
                // the lookup at the end, so if both indices are equal the lookup finds this new
                // value.
                playerUnderHook[playerIndex] = stackingPlayerIndex;
                // If the stacking player is in the set Tick fills with players near the local
                // base, send an event naming playerIndex.
                if (playersInBaseStacking.Contains(stackingPlayerIndex))
                {
                    string event_name = StringPool.GetString(-685578565);
                    string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685578585), IdentitySource.GetPlayerName(playerIndex),
                                                           StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                    sb.Length = 0;
                    for (int i = 0; i < str_arr.Length; i++)
                    {
                        sb.Append(str_arr[i]);

                    }
                    if (printDebugInfo)
                    {
                        OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                        my_event.SetName(MachineRootFinder.String2Char8(event_name));
                        my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                        OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                    }
                }
                int previousHookedCount = -1;
                // The value stored for stackingPlayerIndex, held in previousHookedCount, is used
                // as a key into hookedPlayers. If that set holds stackingPlayerIndex, an event
                // naming playerIndex and that keyed player is sent.
                if (playerUnderHook.TryGetValue(stackingPlayerIndex, out previousHookedCount))
                {
                    HashSet<int> hookedSet = null;
                    if (hookedPlayers.TryGetValue(previousHookedCount, out hookedSet) && hookedSet.Contains(stackingPlayerIndex))
                    {
                        string event_name = StringPool.GetString(-685578622);
                        string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685578513), IdentitySource.GetPlayerName(playerIndex), StringPool.GetString(-685580261),
                                                           StringPool.GetString(-685578549), IdentitySource.GetPlayerName(previousHookedCount), StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                        sb.Length = 0;
                        for (int i = 0; i < str_arr.Length; i++)
                        {
                            sb.Append(str_arr[i]);

                        }
                        if (printDebugInfo)
                        {
                            OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                            my_event.SetName(MachineRootFinder.String2Char8(event_name));
                            my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                            OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                        }
                    }
                }
            }
        });

        // Object, death and spawn events each send a single event built from the player names
        // involved.
        ObjectEventSource.AddIntPairListener(OnObjectEvent);
        LifeEventSource.OnPlayerDied(OnPlayerDied);
        LifeEventSource.OnPlayerSpawned(OnPlayerSpawned);

        // Damage to the local base sends only when enemyBaseThreatLevel has reached 5, and damage
        // to the other base only when playerBaseThreatLevel has. Sending resets that cooldown, and
        // damage during a cooldown is dropped.
        TeamEventSource.OnCubesDamaged((playerID, targetID, cubes) =>
        {
            if (TeamStateSource.IsOnLocalTeam(TargetType.TeamBase, targetID) && enemyBaseThreatLevel >= 5.0f)
            {
                StringBuilder sb = sStringBuilder;
                string event_name = StringPool.GetString(-685578316);
                string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580199), IdentitySource.GetPlayerName(playerID),
                                                           StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                sb.Length = 0;
                for (int i = 0; i < str_arr.Length; i++)
                {
                    sb.Append(str_arr[i]);

                }
                if (printDebugInfo)
                {
                    OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                    my_event.SetName(MachineRootFinder.String2Char8(event_name));
                    my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                    OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                }
                enemyBaseThreatLevel = 0.0f;
            }
            else if (!TeamStateSource.IsOnLocalTeam(TargetType.TeamBase, targetID) && playerBaseThreatLevel >= 5.0f)
            {
                StringBuilder sb = sStringBuilder;
                string event_name = StringPool.GetString(-685578337);
                string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580199), IdentitySource.GetPlayerName(playerID),
                                                           StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                sb.Length = 0;
                for (int i = 0; i < str_arr.Length; i++)
                {
                    sb.Append(str_arr[i]);

                }
                if (printDebugInfo)
                {
                    OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                    my_event.SetName(MachineRootFinder.String2Char8(event_name));
                    my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                    OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                }
                playerBaseThreatLevel = 0.0f;
            }
        });

        // Only destroyed cubes are reported, with no cooldown; the base's side picks the event
        // name.
        TeamEventSource.OnCubesDestroyed((playerID, targetID, cubes, isDestroyed) =>
        {
            if (isDestroyed)
            {
                if (TeamStateSource.IsOnLocalTeam(TargetType.TeamBase, targetID))
                {
                    StringBuilder sb = sStringBuilder;
                    string event_name = StringPool.GetString(-685578243);
                    string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580199), IdentitySource.GetPlayerName(playerID),
                                                           StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                    sb.Length = 0;
                    for (int i = 0; i < str_arr.Length; i++)
                    {
                        sb.Append(str_arr[i]);

                    }
                    if (printDebugInfo)
                    {
                        OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                        my_event.SetName(MachineRootFinder.String2Char8(event_name));
                        my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                        OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                    }
                }
                else
                {
                    StringBuilder sb = sStringBuilder;
                    string event_name = StringPool.GetString(-685578267);
                    string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580199), IdentitySource.GetPlayerName(playerID),
                                                           StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                    sb.Length = 0;
                    for (int i = 0; i < str_arr.Length; i++)
                    {
                        sb.Append(str_arr[i]);

                    }
                    if (printDebugInfo)
                    {
                        OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                        my_event.SetName(MachineRootFinder.String2Char8(event_name));
                        my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                        OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                    }
                }
            }
        });

        // Sets the baseline health and its quarter threshold for one base;
        // HandleTargetHealthChanged then adjusts the baseline by deltas.
        TargetEventSource.OnTargetHealthSet((data, health) =>
        {
            if (data.TargetKind == TargetType.TeamBase)
            {
                // The side is decided from the base's own id, as HandleTargetHealthChanged does.
                if (TeamStateSource.IsOnLocalTeam(data.TargetKind, data.TargetId))
                {
                    numberOfDroidsInPlayerStackingRange = health;
                    numberOfDroidsInPlayerStackingRangeEnemies = health / 4;
                }
                else
                {
                    numberOfPlayersInDroidStackingRange = health;
                    numberOfPlayersInDroidStackingRangeEnemies = health / 4;
                }
            }
        });

        TargetEventSource.OnTargetHealthChanged(HandleTargetHealthChanged);
    }

    /// <summary>
    /// The cooldowns grow on every tick while collecting, even before the game starts. Hook timers
    /// and proximity tracking run only after the three checks below pass.
    /// </summary>
    public void Tick(float deltaTime)
    {
        if (!doCollect)
        {
            return;
        }

        enemyBaseThreatLevel += deltaTime;
        playerBaseThreatLevel += deltaTime;

        if (TeamStateSource.HasLocalPlayerIDBeenAssigned() && TeamStateSource.IsGameStarted() && TargetIndexSource.GetTeamPopTarget(TargetType.TeamBase) >= 2)
        {
            // Both scratch lists are static and shared, so they are cleared here before each use.
            sUnitsToRemoveFromHookTimer_L.Clear();
            sUnitsToIncrementHook_L.Clear();

            System.Collections.Generic.Dictionary<int, float>.Enumerator enumHookTimer = unitHookTimers.GetEnumerator();
            while (enumHookTimer.MoveNext())
            {
                KeyValuePair<int, float> pair = enumHookTimer.Current;
                // The new time is computed in a local and not written back during enumeration.
                // Writes happen after the loop.
                float unitHookTimer = pair.Value + deltaTime;

                // For example, a stored 0.45 plus a deltaTime of 0.1 gives 0.55, so the event is
                // sent and the entry removed; a later positive stacking event can then send again.
                if (unitHookTimer >= 0.5f)
                {
                    // The event name and label depend on whether the timed stacking player is the
                    // local one.
                    if (!TeamStateSource.IsLocalPlayer(pair.Key))
                    {
                        StringBuilder sb = sStringBuilder;
                        string event_name = StringPool.GetString(-685580085);
                        string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580233), IdentitySource.GetPlayerName(pair.Key),
                                                           StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                        sb.Length = 0;
                        for (int i = 0; i < str_arr.Length; i++)
                        {
                            sb.Append(str_arr[i]);

                        }
                        if (printDebugInfo)
                        {
                            OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                            my_event.SetName(MachineRootFinder.String2Char8(event_name));
                            my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                            OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                        }
                    }
                    else
                    {
                        StringBuilder sb = sStringBuilder;
                        string event_name = StringPool.GetString(-685580161);
                        string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580199), IdentitySource.GetPlayerName(pair.Key),
                                                           StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                        sb.Length = 0;
                        for (int i = 0; i < str_arr.Length; i++)
                        {
                            sb.Append(str_arr[i]);

                        }
                        if (printDebugInfo)
                        {
                            OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                            my_event.SetName(MachineRootFinder.String2Char8(event_name));
                            my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                            OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                        }
                    }
                    sUnitsToRemoveFromHookTimer_L.Add(pair.Key);
                }
                else
                {
                    sUnitsToIncrementHook_L.Add(pair.Key);
                }
            }

            // Removals and increments are applied only after enumeration has finished. Entries
            // below 0.5 gain deltaTime, matching the sum computed in the loop.
            for (int i = sUnitsToRemoveFromHookTimer_L.Count - 1; i >= 0; --i)
            {
                unitHookTimers.Remove(sUnitsToRemoveFromHookTimer_L[i]);
            }

            for (int i = sUnitsToIncrementHook_L.Count - 1; i >= 0; --i)
            {
                unitHookTimers[sUnitsToIncrementHook_L[i]] += deltaTime;
            }

            // The local player's index comes from its ID and is used to find the local team base's
            // machine ID and transform.
            List<int> players = TeamStateSource.GetPlayers(TargetType.Player);
            int localPlayerUnitsIndex = TeamStateSource.GetIndexFromID(TargetType.Player, TeamStateSource.GetLocalPlayerID());
            int PlayerBaseID = TargetIndexSource.GetMachineId(TargetType.TeamBase, localPlayerUnitsIndex);
            Transform PBase = TransformSource.GetBodyTransformFromID(TargetType.TeamBase, PlayerBaseID);

            // Keeps playersInBaseStacking in step with the current positions; the set only gains
            // or loses a player when that player crosses the boundary.
            for (int i = players.Count - 1; i >= 0; --i)
            {
                int playerID = players[i];
                int playerUnitsIndex = TargetIndexSource.GetMachineId(TargetType.Player, playerID);
                Transform P = TransformSource.GetBodyTransformFromID(TargetType.Player, playerUnitsIndex);

                // Squared distance avoids a square root; 22500 is 150 squared, so the radius is
                // 150.
                bool playerIsInPlayerBase = Vector3.SqrMagnitude(PBase.position - P.position) < 22500;

                if (playerIsInPlayerBase && !playersInBaseStacking.Contains(playerID))
                {

                    playersInBaseStacking.Add(playerID);
                }
                else if (!playerIsInPlayerBase && playersInBaseStacking.Contains(playerID))
                {
                    playersInBaseStacking.Remove(playerID);
                }
            }

            // For each enemy, every entry of players is tested against a squared distance of 2500,
            // which is 50 squared.
            ReadOnlyCollection<int> enemyPlayers = TeamStateSource.GetOtherSidePlayer(TargetType.Player, localPlayerUnitsIndex);
            for (int j = enemyPlayers.Count - 1; j >= 0; --j)
            {
                int enemyPlayerID = enemyPlayers[j];
                int playerUnitsIndex = TargetIndexSource.GetMachineId(TargetType.Player, enemyPlayerID);
                Transform P = TransformSource.GetBodyTransformFromID(TargetType.Player, playerUnitsIndex);
                for (int i = players.Count - 1; i >= 0; --i)
                {
                    int playerID = players[i];
                    int playerUnitsIndex2 = TargetIndexSource.GetMachineId(TargetType.Player, playerID);
                    float Dist = Vector3.SqrMagnitude(P.position - TransformSource.GetBodyTransformFromID(TargetType.Player, playerUnitsIndex2).position);
                    HashSet<int> hookSet;
                    if (Dist < 2500f)
                    {
                        // The event is sent only when the enemy's set is missing or empty, that
                        // is, when its first nearby player appears. For example, if A and B come
                        // near enemy E on the same tick, one event names E and A and then B is
                        // only added. Once both leave, the set is empty again and the next
                        // approach sends again.
                        if (!(hookedPlayers.TryGetValue(enemyPlayerID, out hookSet)) || hookSet.Count == 0)
                        {
                            // TryGetValue leaves hookSet null when the key is missing, so a new
                            // set is created and stored under the enemy ID.
                            if (hookSet == null)
                            {
                                hookSet = new HashSet<int>();
                                hookedPlayers.Add(enemyPlayerID, hookSet);
                            }
                            StringBuilder sb = sStringBuilder;
                            string event_name = StringPool.GetString(-685580211);
                            string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685579864), IdentitySource.GetPlayerName(enemyPlayerID), StringPool.GetString(-685580261),
                                                           StringPool.GetString(-685579878), IdentitySource.GetPlayerName(playerID), StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                            sb.Length = 0;
                            for (int i2 = 0; i2 < str_arr.Length; i2++)
                            {
                                sb.Append(str_arr[i2]);

                            }
                            if (printDebugInfo)
                            {
                                OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                                my_event.SetName(MachineRootFinder.String2Char8(event_name));
                                my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                                OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                            }
                        }
                        if (!hookSet.Contains(playerID))
                        {
                            hookSet.Add(playerID);
                        }
                    }
                    else
                    {
                        // Removing a player that is not in the set does nothing, so out-of-range
                        // players are removed without checking membership.
                        if (hookedPlayers.TryGetValue(enemyPlayerID, out hookSet))
                        {
                            hookSet.Remove(playerID);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs once: it stops all sending and then unsubscribes itself. Handlers and Tick keep
    /// updating state afterwards.
    /// </summary>
    private void OnReset()
    {
        printDebugInfo = false;
        EventSystemSource.RemoveOnReset(OnReset);
    }

    /// <summary>
    /// Registered as the int-pair listener; sends one event naming both players.
    /// </summary>
    private void OnObjectEvent(int playerID, int otherPlayerID)
    {
        StringBuilder sb = sStringBuilder;
        string event_name = StringPool.GetString(-685578700);
        string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685578728), IdentitySource.GetPlayerName(playerID), StringPool.GetString(-685580261),
                                          StringPool.GetString(-685580199), IdentitySource.GetPlayerName(otherPlayerID), StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
        sb.Length = 0;
        for (int i = 0; i < str_arr.Length; i++)
        {
            sb.Append(str_arr[i]);
        }
        if (printDebugInfo)
        {
            OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

            my_event.SetName(MachineRootFinder.String2Char8(event_name));
            my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
            OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
        }
    }

    /// <summary>
    /// Sends an event naming the player who died.
    /// </summary>
    private void OnPlayerDied(int playerID)
    {
        StringBuilder sb = sStringBuilder;
        string event_name = StringPool.GetString(-685578752);
        string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685578636), IdentitySource.GetPlayerName(playerID),
                                          StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
        sb.Length = 0;
        for (int i = 0; i < str_arr.Length; i++)
        {
            sb.Append(str_arr[i]);
        }
        if (printDebugInfo)
        {
            OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

            my_event.SetName(MachineRootFinder.String2Char8(event_name));
            my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
            OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
        }
    }

    /// <summary>
    /// Sends an event naming the player who spawned.
    /// </summary>
    private void OnPlayerSpawned(int playerID)
    {
        StringBuilder sb = sStringBuilder;
        string event_name = StringPool.GetString(-685578660);
        string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685578688), IdentitySource.GetPlayerName(playerID),
                                          StringPool.GetString(-685580261), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
        sb.Length = 0;
        for (int i = 0; i < str_arr.Length; i++)
        {
            sb.Append(str_arr[i]);
        }
        if (printDebugInfo)
        {
            OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

            my_event.SetName(MachineRootFinder.String2Char8(event_name));
            my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
            OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
        }
    }

    /// <summary>
    /// Adds healthDelta to the matching base's running total. An alarm is sent when the total falls
    /// below the quarter threshold and that side's cooldown has reached 5. For example, a baseline
    /// of 1000 gives a threshold of 250, and a delta that takes the total to 240 sends the alarm.
    /// Before any OnTargetHealthSet both values are 0, so any negative delta crosses the threshold.
    /// </summary>
    private void HandleTargetHealthChanged(TargetType targetType, int targetID, int healthDelta, float value)
    {
        if (targetType == TargetType.TeamBase)
        {
            if (TeamStateSource.IsOnLocalTeam(targetType, targetID))
            {
                numberOfDroidsInPlayerStackingRange += healthDelta;
                if (numberOfDroidsInPlayerStackingRange < numberOfDroidsInPlayerStackingRangeEnemies && enemyBaseThreatLevel >= 5.0f)
                {
                    StringBuilder sb = sStringBuilder;
                    string event_name = StringPool.GetString(-685578304);
                    string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                    sb.Length = 0;
                    for (int i = 0; i < str_arr.Length; i++)
                    {
                        sb.Append(str_arr[i]);
                    }
                    if (printDebugInfo)
                    {
                        OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                        my_event.SetName(MachineRootFinder.String2Char8(event_name));
                        my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                        OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                    }
                    // This cooldown is also reset by damage events on the local base, so a recent
                    // damage event can hold back this alarm.
                    enemyBaseThreatLevel = 0.0f;
                }
            }
            else
            {
                numberOfPlayersInDroidStackingRange += healthDelta;
                if (numberOfPlayersInDroidStackingRange < numberOfPlayersInDroidStackingRangeEnemies && playerBaseThreatLevel >= 5.0f)
                {
                    StringBuilder sb = sStringBuilder;
                    string event_name = StringPool.GetString(-685578453);
                    string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
                    sb.Length = 0;
                    for (int i = 0; i < str_arr.Length; i++)
                    {
                        sb.Append(str_arr[i]);
                    }
                    if (printDebugInfo)
                    {
                        OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

                        my_event.SetName(MachineRootFinder.String2Char8(event_name));
                        my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
                        OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
                    }
                    // Shares playerBaseThreatLevel with damage events on the other base, in the
                    // same way as the local side.
                    playerBaseThreatLevel = 0.0f;
                }
            }
        }
    }

    /// <summary>
    /// Failure handler for PlayerEntity objectives; sends the same four-part payload shape as the
    /// success handlers.
    /// </summary>
    private void OnCaptureObjectiveFailed()
    {
        StringBuilder sb = sStringBuilder;
        string event_name = StringPool.GetString(-685578371);
        string[] str_arr = new string[] { StringPool.GetString(-685580226), StringPool.GetString(-685580268), ClockSource.GetTime().ToString(), StringPool.GetString(-685580282) };
        sb.Length = 0;
        for (int i = 0; i < str_arr.Length; i++)
        {
            sb.Append(str_arr[i]);
        }
        if (printDebugInfo)
        {
            OwGameEventsDllWrapper.OwGameEvent my_event = new OwGameEventsDllWrapper.OwGameEvent();

            my_event.SetName(MachineRootFinder.String2Char8(event_name));
            my_event.SetData(MachineRootFinder.String2Char8(sb.ToString()));
            OwGameEventsDllWrapper.owgame_events_trigger_event(EventSystemSource.Channel, ref my_event);
        }
    }
}
