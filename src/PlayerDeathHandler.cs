/*
 * Listens for target-killed events and, for a player target that has no health left, hands the
 * death to the death service. If the player is registered, it then starts a reward routine on the
 * task runner. The routine collects loot into two static collections, builds loot messages and
 * runs a heal-self response command. It repeats until a round yields no looted cubes. The
 * subscription made after injection is removed when the framework is destroyed.
 */
using System.Collections;

using System.Collections.Generic;

using Svelto.Tasks;



internal sealed class PlayerDeathHandler : CollectorBase, Svelto.Context.IWaitForFrameworkDestruction

{

    private DamageEventSource eventBus;



    private CoreRegistry targetRegistry;



    private ScoreCalculator scoreService;



    private TargetEvents teamService;



    private DeathService deathService;



    private TargetQuery targetQuery;



    private LootService lootService;



    private CommandFactory taskFactory;



    [Svelto.IoC.Inject]

    internal DamageEventSource EventBus

    {

        private get { return eventBus; }

        set { eventBus = value; }

    }



    [Svelto.IoC.Inject]

    internal CoreRegistry TargetRegistry

    {

        private get { return targetRegistry; }

        set { targetRegistry = value; }

    }



    [Svelto.IoC.Inject]

    internal ScoreCalculator ScoreService

    {

        private get { return scoreService; }

        set { scoreService = value; }

    }



    [Svelto.IoC.Inject]

    internal TargetEvents TeamService

    {

        private get { return teamService; }

        set { teamService = value; }

    }



    [Svelto.IoC.Inject]

    internal DeathService DeathService

    {

        get { return deathService; }

        private set { deathService = value; }

    }



    [Svelto.IoC.Inject]

    internal TargetQuery TargetQuery

    {

        private get { return targetQuery; }

        set { targetQuery = value; }

    }



    [Svelto.IoC.Inject]

    internal LootService LootService

    {

        private get { return lootService; }

        set { lootService = value; }

    }



    [Svelto.IoC.Inject]

    internal CommandFactory TaskFactory

    {

        private get { return taskFactory; }

        set { taskFactory = value; }

    }



    /// <summary>
    /// Static, so every instance and every running routine shares these two collections; each round
    /// clears them before filling them.
    /// </summary>
    private static Dictionary<Cube, int> cubeCounts = new Dictionary<Cube, int>();



    private static List<DamageMessage> messages = new List<DamageMessage>();



    /// <summary>
    /// Subscribes the same method group that OnFrameworkDestroyed removes; delegates with the same
    /// target and method compare equal, so the removal matches.
    /// </summary>
    public void OnDependenciesInjected()

    {

        this.EventBus.OnTargetKilled(HandleTargetEvent);

    }



    public void OnFrameworkDestroyed()

    {

        this.EventBus.RemoveOnTargetKilled(HandleTargetEvent);

    }



    /// <summary>
    /// HandleDeath runs before the registration check, so unregistered players are still handled as
    /// dead but get no reward routine.
    /// </summary>
    private void HandleTargetEvent(int sourceId, int targetId)

    {

        // Only player targets for which HasHealth is false go on to death handling and rewards.
        if ((this.TargetQuery.IsAlive(TargetType.Player, targetId) && !this.TeamService.HasHealth(targetId)))

        {

            this.DeathService.HandleDeath(targetId);



            if (this.TargetRegistry.IsPlayerRegistered(targetId))

            {

                // The id returned by xiv becomes the routine's targetId.
                int playerId = this.ScoreService.xiv(TargetType.Player, targetId);

                TaskRunner.Instance.Run(this.RunRewardRoutine(playerId, TargetType.Player));

            }

        }

    }



    /// <summary>
    /// Repeats loot and reward rounds until the loot has no entries left in lootedCubes; each round
    /// clears the shared collections first.
    /// </summary>
    internal IEnumerator RunRewardRoutine(int targetId, TargetType targetKind)

    {

        // Cleared at the start of every round because the collections are static and still hold
        // the previous round's data.
        cubeCounts.Clear();

        messages.Clear();

        int teamId = this.ScoreService.GetOwnerTeam(TargetType.Player, targetId);

        // The team score is cast to int before loot collection; loot is always collected as
        // TargetType.Player, whatever targetKind is.
        this.LootService.CollectLoot(TargetType.Player, targetId, (int)this.TeamService.GetTeamScore(teamId), ref cubeCounts);

        DamageResult loot = this.LootService.BuildLootResult(targetId, cubeCounts);

        if ((loot.lootedCubes.Count > 0))

        {

            this.LootService.AddLootMessages(targetId, loot, messages);

            HealSelfResponseData pendingReward = new HealSelfResponseData(targetId, messages, targetKind);

            HealSelfResponseCommand activeTask = this.TaskFactory.CreateCommand<HealSelfResponseCommand>();

            activeTask.Chain<HealSelfResponseData>(pendingReward);

            activeTask.Execute();

            // The routine yields itself again, so the next round clears the collections and
            // collects again; it ends at the first round with no looted cubes.
            yield return this.RunRewardRoutine(targetId, targetKind);

        }

    }

}
