/// <summary>
/// Handles the death of a target in Pit: the target leaves the live targets.
/// </summary>
internal sealed class DeathService
{
	[Svelto.IoC.Inject]
	internal TargetQuery TargetQuery { private get; set; }

	public void HandleDeath(int targetId)
	{
		TargetQuery.RemoveTarget(TargetType.Player, targetId);
	}
}
