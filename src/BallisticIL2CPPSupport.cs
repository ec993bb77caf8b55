using UnityEngine;

/// <summary>
/// Grid positions of a target's cubes in the world.
/// </summary>
internal static class BallisticIL2CPPSupport
{
	/// <summary>
	/// The centre of the grid cell, moved and turned with the body.
	/// </summary>
	public static Vector3 CalculateInstanceRaycastWorldPosition(Byte3 node, Rigidbody body, TargetType type)
	{
		return body.position + body.rotation * new Vector3(node.x + 0.5f, node.y + 0.5f, node.z + 0.5f);
	}
}
