using Svelto.DataStructures;
using UnityEngine;

/// <summary>
/// Starts explosion effects, and the debris of a machine's cubes.
/// </summary>
internal sealed class ExplosionEffectService
{
	/// <summary>
	/// Starts an explosion at the position and returns its object.
	/// </summary>
	public GameObject StartExplosion(Vector3 position)
	{
		GameObject explosion = new GameObject("Explosion");
		explosion.transform.position = position;
		return explosion;
	}

	/// <summary>
	/// Throws the cubes off the machine's body as debris.
	/// </summary>
	public void ThrowDebris(FasterList<Cube> cubes, Rigidbody body, TargetType type, int machineId)
	{
		for (int i = 0; i < cubes.Count; i++)
		{
			new GameObject("Debris").transform.position = body.worldCenterOfMass;
		}
	}
}
