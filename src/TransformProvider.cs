using UnityEngine;

/// <summary>
/// The transform of each target.
/// </summary>
internal sealed class TransformProvider : TargetTable<Transform>
{
	public Transform GetBodyTransformFromID(TargetType type, int id)
	{
		return Get(type, id);
	}
}
