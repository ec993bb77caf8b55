/*
 * Runs with a MachineRegistrationData payload chained in by the event dispatcher. It builds a root
 * object named after the player, gives it a rigidbody, and records the player and the machine in
 * each registry. Registries about the player are keyed by player id, and those about world objects
 * by machine id. Spawn listeners are told last, so they find every registry filled.
 */
using Svelto.Command;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Creates a machine entering the match and registers it, its player and its team with the
/// match's registries.
/// </summary>
internal sealed class RegisterNewMachineCommand : PayloadCommand<MachineRegistrationData>
{
	[Inject] public ScoreCalculator Owners { private get; set; }
	[Inject] public PlayerIdentity Players { private get; set; }
	[Inject] public IdRegistry Ids { private get; set; }
	[Inject] public EquipmentRegistry Equipment { private get; set; }
	[Inject] public CoreRegistry Teams { private get; set; }
	[Inject] public TargetQuery Targets { private get; set; }
	[Inject] public TargetLocator Locator { private get; set; }
	[Inject] public CoreLocator Bodies { private get; set; }
	[Inject] public TransformProvider Transforms { private get; set; }
	[Inject] public ExplosionDataProvider Grids { private get; set; }
	[Inject] public WeaponRaycastContainer WeaponRaycasts { private get; set; }
	[Inject] public PlayerLifeEvents Lives { private get; set; }

	public override void Execute()
	{
		// Execute relies on a payload having been chained first. With none, or one of another
		// type, payload is null.
		GameObject root = new GameObject(payload.playerName);
		Rigidbody body = root.AddComponent<Rigidbody>();
		Owners.AddMachine(TargetType.Player, payload.playerId, payload.machineId);
		Players.AddPlayer(payload.playerId, payload.playerName);
		Ids.Register(payload.playerId, payload.playerName);
		Equipment.AddPlayer(payload.playerId, payload.playerName);
		Teams.RegisterTarget(TargetType.Player, payload.playerId, payload.team);
		Targets.RegisterTarget(TargetType.Player, payload.playerId, true);
		Locator.RegisterTarget(TargetType.Player, payload.machineId, root);
		Bodies.RegisterTarget(TargetType.Player, payload.machineId, body);
		Transforms.RegisterTarget(TargetType.Player, payload.machineId, root.transform);
		Grids.RegisterTarget(TargetType.Player, payload.machineId, new DamageAreaService());
		// The raycast component goes on the same root, so it shares the registered object, body
		// and transform.
		WeaponRaycasts.RegisterWeaponRaycast(payload.machineId, root.AddComponent<WeaponRaycast>());
		Lives.PlayerSpawned(payload.playerId);
	}
}
