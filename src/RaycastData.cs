using UnityEngine;

/// <summary>
/// A weapon's raycast result: target point, aim point, whether something was hit and the body hit.
/// </summary>
internal class RaycastData
{
	public Vector3 gja;
	public Vector3 gjb;
	public bool gjc;
	public Rigidbody gjd;
}
