using UnityEngine;

public class WeaponRaycast : MonoBehaviour
{
	/// <summary>
	/// All four properties below read and write this one object, so anything holding raycastData
	/// sees the same values.
	/// </summary>
	internal RaycastData raycastData = new RaycastData();

	#region properties

	public Vector3 targetPoint
	{
		get
		{
			return raycastData.gja;
		}
		set
		{
			raycastData.gja = value;
		}
	}

	public Vector3 aimPoint
	{
		get
		{
			return raycastData.gjb;
		}
		set
		{
			raycastData.gjb = value;
		}
	}

	public bool hitSomething
	{
		get
		{
			return raycastData.gjc;
		}
		set
		{
			raycastData.gjc = value;
		}
	}

	public Rigidbody targetRigidbody
	{
		get
		{
			return raycastData.gjd;
		}
		set
		{
			raycastData.gjd = value;
		}
	}
	#endregion

	public virtual void SetMaxRange(float distance)
	{
	}
}
