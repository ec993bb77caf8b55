// Stand-in for the game engine's colliders (Collider, BoxCollider, WheelCollider) and Rigidbody: shapes that the physics queries see, and a body's pose and mass centre.
namespace UnityEngine
{
	/// <summary>A collider with no shape of its own: queries and triggers pass it by.</summary>
	public class Collider : Behaviour
	{
		public bool isTrigger { get; set; }

		internal virtual bool Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			return false;
		}

		internal virtual bool ClosestPoint(Vector3 position, out Vector3 closest)
		{
			closest = position;
			return false;
		}

		internal virtual bool WorldBounds(out Bounds bounds)
		{
			bounds = new Bounds();
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override bool Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 half = size * 0.5f;
			Vector3 origin = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 direction = transform.InverseTransformPoint(ray.origin + ray.direction) - center - origin;
			float enter = float.NegativeInfinity;
			float exit = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(direction[i]) < 1E-09f)
				{
					if (origin[i] < -half[i] || origin[i] > half[i])
						return false;
					continue;
				}
				float t1 = (-half[i] - origin[i]) / direction[i];
				float t2 = (half[i] - origin[i]) / direction[i];
				if (t1 > t2)
				{
					float swap = t1;
					t1 = t2;
					t2 = swap;
				}
				if (t1 > enter)
				{
					enter = t1;
					axis = i;
				}
				if (t2 < exit)
					exit = t2;
			}
			// A ray that starts inside the box does not hit it.
			if (axis < 0 || enter > exit || enter < 0f || enter > maxDistance)
				return false;
			Vector3 localNormal = Vector3.zero;
			localNormal[axis] = direction[axis] > 0f ? -1f : 1f;
			hit.collider = this;
			hit.distance = enter;
			hit.point = ray.GetPoint(enter);
			hit.normal = transform.TransformDirection(localNormal);
			return true;
		}

		internal override bool ClosestPoint(Vector3 position, out Vector3 closest)
		{
			Vector3 half = size * 0.5f;
			Vector3 local = transform.InverseTransformPoint(position) - center;
			for (int i = 0; i < 3; i++)
				local[i] = Mathf.Clamp(local[i], -half[i], half[i]);
			closest = transform.TransformPoint(local + center);
			return true;
		}

		internal override bool WorldBounds(out Bounds bounds)
		{
			Vector3 half = size * 0.5f;
			bounds = new Bounds(transform.TransformPoint(center), Vector3.zero);
			for (int corner = 0; corner < 8; corner++)
			{
				Vector3 local = new Vector3((corner & 1) == 0 ? -half.x : half.x, (corner & 2) == 0 ? -half.y : half.y, (corner & 4) == 0 ? -half.z : half.z);
				bounds.Encapsulate(transform.TransformPoint(local + center));
			}
			return true;
		}
	}

	/// <summary>A wheel: its size and suspension, the steering angle it is given and the rpm it turns at. Raycasts pass it by.</summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float steerAngle;

		public float rpm { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass = Vector3.zero;
		public bool isKinematic;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		public Vector3 worldCenterOfMass
		{
			get { return position + rotation * centerOfMass; }
		}
	}
}
