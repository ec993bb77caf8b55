/*
 * Removes one player, and every machine that player owns, from the game's registries when
 * executed. Stores keyed by player id are cleared first. Then each machine id owned by the player
 * is removed from the per-machine stores, and the ownership entry is dropped last. The constructor
 * only stores the id, and the services arrive by property injection, so they must be set before
 * Execute.
 */
using System.Collections.Generic;
using Svelto.Command;
using Svelto.IoC;

internal sealed class RemovePlayerCommand : ICommand
{
    private int playerId;

    public RemovePlayerCommand(int playerId)
    {
        this.playerId = playerId;
    }

    [Inject] public ScoreCalculator Owners { private get; set; }
    [Inject] public TransformProvider Transforms { private get; set; }
    [Inject] public ProgressionTracker Progression { private get; set; }
    [Inject] public PlayerIdentity Players { private get; set; }
    [Inject] public TargetQuery Targets { private get; set; }
    [Inject] public CoreLocator Bodies { private get; set; }
    [Inject] public MachineEffectsService Effects { private get; set; }
    [Inject] public TargetLocator Locator { private get; set; }
    [Inject] public NestedLookupStore LookupTables { private get; set; }
    [Inject] public WeaponRaycastContainer WeaponRaycasts { private get; set; }
    [Inject] public CoreRegistry Teams { private get; set; }
    [Inject] public ExplosionDataProvider Grids { private get; set; }
    [Inject] public EquipmentRegistry Equipment { private get; set; }
    [Inject] public IdRegistry Ids { private get; set; }

    public void Execute()
    {
        RemovePlayer();
    }

    private void RemovePlayer()
    {
        // The name must be read before Players.RemovePlayer, because Equipment and Ids need
        // it to remove their entries.
        string playerName = Players.GetPlayerName(playerId);
        Equipment.RemovePlayer(playerId, playerName);
        Ids.Unregister(playerId, playerName);
        Progression.RemovePlayer(playerId);
        // Team and target registries use the player id here, while RemoveMachine uses each machine
        // id under the same TargetType.Player.
        Teams.UnregisterTarget(TargetType.Player, playerId);
        Targets.RemoveTarget(TargetType.Player, playerId);
        Players.RemovePlayer(playerId);

        // Machine ids are read before Owners.RemoveOwner runs for this player as the last step.
        IList<int> machines = Owners.GetMachines(TargetType.Player, playerId);
        // If the player owns no machines, the loop does nothing and only the owner entry is
        // removed afterwards.
        foreach (int machineId in machines)
        {
            RemoveMachine(machineId);
        }

        Owners.RemoveOwner(TargetType.Player, playerId);
    }

    /// <summary>
    /// Unregisters one machine id from the seven per-machine stores this command holds, each except
    /// the lookup tables and weapon raycasts keyed by TargetType.Player.
    /// </summary>
    private void RemoveMachine(int machineId)
    {
        LookupTables.RemoveTable(machineId);
        WeaponRaycasts.UnregisterWeaponRaycast(machineId);
        Locator.UnregisterTarget(TargetType.Player, machineId);
        Bodies.UnregisterTarget(TargetType.Player, machineId);
        Effects.UnregisterTarget(TargetType.Player, machineId);
        Grids.UnregisterTarget(TargetType.Player, machineId);
        Transforms.UnregisterTarget(TargetType.Player, machineId);
    }
}
