/*
 * Counts, per simulation tick, how many times each cube type was hit while accumulation is
 * enabled, and sends the collected table as a DefendTheBaseBonusRequest network event. Callers
 * feed hits through AccumulateBonuses, which also returns the summed cube value of that batch.
 * Tick flushes pending data when a countdown runs out, and a one-shot iterator registered on world
 * switching flushes leftovers at that point. Every flush empties the table and restarts the
 * five-second countdown. WorldSwitching must be injected before OnDependenciesInjected runs.
 */
using System.Collections;
using System.Collections.Generic;
using Svelto.DataStructures;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.Ticker;
using UnityEngine;

internal sealed class DefendTheBaseBonusAccumulator : CollectorBase, ITickable
{
    /// <summary>
    /// Seconds left before Tick forces a flush. It starts at 0, so the first Tick that finds
    /// pending data sends at once.
    /// </summary>
    private float flushTimer;

    private bool isAccumulating;

    private IDispatchWorldSwitching worldSwitching;

    private EventDispatcher networkEventBinder;

    private CubeRulesService cubeValueProvider;

    /// <summary>
    /// Maps tick number to a map of cube type ID to hit count. A tick gets an entry only when at
    /// least one hit is recorded for it.
    /// </summary>
    private readonly Dictionary<int, Dictionary<uint, uint>> bonusesByTick;

    public DefendTheBaseBonusAccumulator()
        : base()
    {
        this.bonusesByTick = new Dictionary<int, Dictionary<uint, uint>>();
    }

    /// <summary>
    /// Setters are for the injection container; getters are private so only this class reads the
    /// dependencies.
    /// </summary>
    [Inject]
    internal IDispatchWorldSwitching WorldSwitching
    {
        private get
        {
            return this.worldSwitching;
        }

        set
        {
            this.worldSwitching = value;
        }
    }

    [Inject]
    internal EventDispatcher NetworkEventBinder
    {
        private get
        {
            return this.networkEventBinder;
        }

        set
        {
            this.networkEventBinder = value;
        }
    }

    [Inject]
    public CubeRulesService CubeValueProvider
    {
        private get
        {
            return this.cubeValueProvider;
        }

        set
        {
            this.cubeValueProvider = value;
        }
    }

    public void OnDependenciesInjected()
    {
        this.WorldSwitching.OnWorldIsSwitching.Add(this.FlushOnWorldSwitch());
    }

    public void Tick(float deltaSec)
    {
        // The countdown only runs while data is pending. Example: after a flush sets it to 5,
        // ticks of 0.02 s bring it to 0 or below after about 250 ticks, and SendBonuses then
        // resets it to 5.
        if (this.bonusesByTick.Count > 0)
        {
            this.flushTimer -= deltaSec;
            if (this.flushTimer <= 0f)
            {
                this.SendBonuses();
            }
        }
    }

    public void ResetState()
    {
    }

    public void EnableAccumulation()
    {
        this.isAccumulating = true;
    }

    public void DisableAccumulation()
    {
        this.isAccumulating = false;
    }

    public uint AccumulateBonuses(int inTick, FasterList<Cube> inCubesHit, bool inSendResults)
    {
        uint result = 0u;
        // Hits arriving while accumulation is disabled are dropped and 0 is returned, but a send
        // request can still flush earlier data.
        if (this.isAccumulating)
        {
            result = this.RecordHits(inCubesHit, inTick);
        }

        if (inSendResults && this.bonusesByTick.Count > 0)
        {
            this.SendBonuses();
        }

        return result;
    }

    [System.Diagnostics.DebuggerHiddenAttribute]
    private IEnumerator FlushOnWorldSwitch()
    {
        // The iterator holds its owner so MoveNext can reach the private table and SendBonuses.
        var iterator = new FlushOnWorldSwitchIterator();
        iterator.owner = this;
        return iterator;
    }

    private void SendBonuses()
    {
        if (this.bonusesByTick.Count > 0)
        {
            this.NetworkEventBinder.SendEvent(NetworkEvents.NetworkEvent.DefendTheBaseBonusRequest, new DefendTheBaseBonusData(this.bonusesByTick));
        }

        // Clearing and rearming the timer happen even when nothing was sent.
        this.bonusesByTick.Clear();
        this.flushTimer = 5f;
    }

    private uint RecordHits(FasterList<Cube> inHits, int inTick)
    {
        Dictionary<uint, uint> tickBonuses;
        uint cubeId = 0u;
        int i;
        uint totalValue = 0u;
        // Example: hits on two cubes of type 7 and one of type 9 at tick 12 give bonusesByTick[12]
        // = {7: 2, 9: 1} and return the sum of the three GetCubeValue results. An empty list adds
        // no entry and returns 0.
        for (i = 0; i < inHits.Count; i++)
        {
            Cube cube = inHits[i];
            cubeId = cube.GetNode().cubeType.ID;
            totalValue += this.CubeValueProvider.GetCubeValue(cube.GetNode().cubeType);
            tickBonuses = null;
            if (!this.bonusesByTick.TryGetValue(inTick, out tickBonuses))
            {
                tickBonuses = new Dictionary<uint, uint>();
                this.bonusesByTick.Add(inTick, tickBonuses);
            }

            if (!tickBonuses.ContainsKey(cubeId))
            {
                tickBonuses.Add(cubeId, 0u);
            }

            tickBonuses[cubeId]++;
        }

        return totalValue;
    }

    private sealed class FlushOnWorldSwitchIterator : IEnumerator<object>, IEnumerator, System.IDisposable
    {
        internal int state;

        internal object current;

        internal DefendTheBaseBonusAccumulator owner;

        public FlushOnWorldSwitchIterator()
        {
        }

        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        object IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        public bool MoveNext()
        {
            // Runs its body once: the first call sees state 0, and later calls see -1 and do
            // nothing. It flushes only outside simulation and when data is pending. It always
            // returns false, so enumeration ends after one step.
            int previousState = this.state;
            this.state = -1;
            if (previousState == 0 && !BattleFlags.inSimulation && this.owner.bonusesByTick.Count > 0)
            {
                this.owner.SendBonuses();
            }

            return false;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            this.state = -1;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }
    }
}
