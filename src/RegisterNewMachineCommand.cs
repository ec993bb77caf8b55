using Svelto.Command;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Creates a machine entering the match and registers it, its player and its team with the
/// match's registries.
/// </summary>
internal sealed class RegisterNewMachineCommand : CommandBase
{
	private MachineRegistrationData machine;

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

	public ICommand Chain<T>(T data)
	{
		machine = data as MachineRegistrationData;
		return this;
	}

	public void Execute()
	{
		GameObject root = new GameObject(machine.playerName);
		Rigidbody body = root.AddComponent<Rigidbody>();
		Owners.AddMachine(TargetType.Player, machine.playerId, machine.machineId);
		Players.AddPlayer(machine.playerId, machine.playerName);
		Ids.Register(machine.playerId, machine.playerName);
		Equipment.AddPlayer(machine.playerId, machine.playerName);
		Teams.RegisterTarget(TargetType.Player, machine.playerId, machine.team);
		Targets.RegisterTarget(TargetType.Player, machine.playerId, true);
		Locator.RegisterTarget(TargetType.Player, machine.machineId, root);
		Bodies.RegisterTarget(TargetType.Player, machine.machineId, body);
		Transforms.RegisterTarget(TargetType.Player, machine.machineId, root.transform);
		Grids.RegisterTarget(TargetType.Player, machine.machineId, new DamageAreaService());
		WeaponRaycasts.RegisterWeaponRaycast(machine.machineId, root.AddComponent<WeaponRaycast>());
		Lives.PlayerSpawned(machine.playerId);
	}
}
