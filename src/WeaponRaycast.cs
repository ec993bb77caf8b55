/*
 * Wraps one RaycastData instance and exposes its target point, aim point, hit flag and target
 * rigidbody as read-write properties, so every reader and writer shares the same object.
 */
using UnityEngine;

public class WeaponRaycast : MonoBehaviour
{
	internal RaycastData raycastData = new RaycastData();

	#region properties

	public Vector3 targetPoint
	{
		get
		{
			return raycastData.targetPoint;
		}
		set
		{
			raycastData.targetPoint = value;
		}
	}

	public Vector3 aimPoint
	{
		get
		{
			return raycastData.aimPoint;
		}
		set
		{
			raycastData.aimPoint = value;
		}
	}

	public bool hitSomething
	{
		get
		{
			return raycastData.hitSomething;
		}
		set
		{
			raycastData.hitSomething = value;
		}
	}

	public Rigidbody targetRigidbody
	{
		get
		{
			return raycastData.targetRigidbody;
		}
		set
		{
			raycastData.targetRigidbody = value;
		}
	}
	#endregion

	/// <summary>
	/// Does nothing here; it is virtual so subclasses can limit their ray length.
	/// </summary>
	public virtual void SetMaxRange(float distance)
	{
	}
}
