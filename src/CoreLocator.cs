using UnityEngine;

/// <summary>
/// The rigidbody of each target.
/// </summary>
internal sealed class CoreLocator : TargetTable<Rigidbody>
{
	public Rigidbody GetRigidBody(TargetType type, int id)
	{
		return Get(type, id);
	}
}
