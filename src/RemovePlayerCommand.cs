using System.Collections.Generic;
using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Clears every per-player registry for a departed player, then every machine registered to them.
/// </summary>
internal sealed class RemovePlayerCommand : ICommand
{
    private int playerId;

    public RemovePlayerCommand(int playerId)
    {
        this.playerId = playerId;
    }

    [Inject] public ScoreCalculator Targets { private get; set; }
    [Inject] public TransformProvider Ownership { private get; set; }
    [Inject] public ProgressionTracker Progression { private get; set; }
    [Inject] public PlayerIdentity Bindings { private get; set; }
    [Inject] public TargetQuery Inventory { private get; set; }
    [Inject] public CoreLocator Stats { private get; set; }
    [Inject] public MachineEffectsService Effects { private get; set; }
    [Inject] public TargetLocator WeaponSlots { private get; set; }
    [Inject] public NestedLookupStore Raycasts { private get; set; }
    [Inject] public WeaponRaycastContainer WeaponRaycasts { private get; set; }
    [Inject] public CoreRegistry Loadouts { private get; set; }
    [Inject] public ExplosionDataProvider Cooldowns { private get; set; }
    [Inject] public EquipmentRegistry Equipment { private get; set; }
    [Inject] public IdRegistry Visuals { private get; set; }

    public void Execute()
    {
        RemovePlayer();
    }

    private void RemovePlayer()
    {
        // The name must be read before Bindings.RemovePlayer, because Equipment and Visuals need
        // it to remove their entries.
        string playerName = Bindings.GetPlayerName(playerId);
        Equipment.RemovePlayer(playerId, playerName);
        Visuals.Unregister(playerId, playerName);
        Progression.RemovePlayer(playerId);
        Loadouts.UnregisterTarget(TargetType.Player, playerId);
        Inventory.RemoveTarget(TargetType.Player, playerId);
        Bindings.RemovePlayer(playerId);

        // Machine ids are read before Targets.RemoveOwner runs for this player as the last step.
        IList<int> machines = Targets.GetMachines(TargetType.Player, playerId);
        foreach (int machineId in machines)
        {
            RemoveMachine(machineId);
        }

        Targets.RemoveOwner(TargetType.Player, playerId);
    }

    /// <summary>
    /// Removes one machine's entries from each per-machine registry.
    /// </summary>
    private void RemoveMachine(int machineId)
    {
        Raycasts.RemoveTable(machineId);
        WeaponRaycasts.UnregisterWeaponRaycast(machineId);
        WeaponSlots.UnregisterTarget(TargetType.Player, machineId);
        Stats.UnregisterTarget(TargetType.Player, machineId);
        Effects.UnregisterTarget(TargetType.Player, machineId);
        Cooldowns.UnregisterTarget(TargetType.Player, machineId);
        Ownership.UnregisterTarget(TargetType.Player, machineId);
    }
}
