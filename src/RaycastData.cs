using UnityEngine;

/// <summary>
/// A weapon's raycast result: target point, aim point, whether something was hit and the body hit.
/// </summary>
internal class RaycastData
{
	public Vector3 targetPoint;
	public Vector3 aimPoint;
	public bool hitSomething;
	public Rigidbody targetRigidbody;
}
