// Stand-in for the game engine's physics queries (Physics, Ray, RaycastHit, LayerMask, Bounds): raycasts, overlaps and trigger messages over the colliders in the world.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		static readonly HashSet<ColliderPair> _touching = new HashSet<ColliderPair>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			if (direction.sqrMagnitude == 0f)
				return false;
			Ray ray = new Ray(origin, direction);
			bool found = false;
			foreach (Collider collider in Colliders(layerMask))
			{
				RaycastHit hit;
				if (collider.Raycast(ray, maxDistance, out hit) && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = ~0)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider collider in Colliders(layerMask))
			{
				Vector3 closest;
				if (collider.ClosestPoint(position, out closest) && (closest - position).sqrMagnitude <= radius * radius)
					found.Add(collider);
			}
			return found.ToArray();
		}

		/// <summary>Every enabled collider on an active object whose layer is in the mask.</summary>
		internal static List<Collider> Colliders(int layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in PlayerLoop.gameObjects)
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
					continue;
				foreach (Component component in go.components)
				{
					Collider collider = component as Collider;
					if (collider != null && collider.enabled)
						found.Add(collider);
				}
			}
			return found;
		}

		/// <summary>The physics step of a frame: a trigger and another collider whose bounds start or stop overlapping get OnTriggerEnter or OnTriggerExit, each naming the other.</summary>
		internal static void Step()
		{
			// Any overlapping pair in which either collider is a trigger fires here, with or
			// without a Rigidbody, unlike the engine, which needs a Rigidbody on one of the two.
			// Overlap is judged by world bounds only, not by the real shapes, and no OnTriggerStay
			// is ever sent.
			List<Collider> colliders = Colliders(~0);
			HashSet<ColliderPair> touching = new HashSet<ColliderPair>();
			for (int i = 0; i < colliders.Count; i++)
			{
				Bounds a;
				if (!colliders[i].WorldBounds(out a))
					continue;
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Bounds b;
					if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[j].WorldBounds(out b) && a.Intersects(b))
						touching.Add(new ColliderPair(colliders[i], colliders[j]));
				}
			}
			foreach (ColliderPair pair in touching)
			{
				if (!_touching.Contains(pair))
					pair.Send("OnTriggerEnter");
			}
			foreach (ColliderPair pair in _touching)
			{
				if (!touching.Contains(pair) && pair.first && pair.second)
					pair.Send("OnTriggerExit");
			}
			_touching.Clear();
			_touching.UnionWith(touching);
		}

		struct ColliderPair
		{
			public readonly Collider first;
			public readonly Collider second;

			public ColliderPair(Collider first, Collider second)
			{
				this.first = first;
				this.second = second;
			}

			public void Send(string message)
			{
				first.gameObject.SendMessage(message, second);
				second.gameObject.SendMessage(message, first);
			}

			public override bool Equals(object other)
			{
				if (!(other is ColliderPair))
					return false;
				ColliderPair pair = (ColliderPair)other;
				return (ReferenceEquals(first, pair.first) && ReferenceEquals(second, pair.second))
					|| (ReferenceEquals(first, pair.second) && ReferenceEquals(second, pair.first));
			}

			public override int GetHashCode()
			{
				return RuntimeHelpers.GetHashCode(first) ^ RuntimeHelpers.GetHashCode(second);
			}
		}
	}

	public struct Ray
	{
		Vector3 _origin;
		Vector3 _direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			_origin = origin;
			_direction = direction.normalized;
		}

		public Vector3 origin
		{
			get { return _origin; }
		}

		public Vector3 direction
		{
			get { return _direction; }
		}

		public Vector3 GetPoint(float distance)
		{
			return _origin + _direction * distance;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }

		public Transform transform
		{
			get { return collider != null ? collider.transform : null; }
		}
	}

	public struct LayerMask
	{
		static readonly List<string> _names = new List<string>(new string[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" });

		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			LayerMask mask;
			mask.value = value;
			return mask;
		}

		/// <summary>The project's layer table: the built-in names, then each other name gets the next free user layer the first time it is asked for.</summary>
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
				return -1;
			int layer = _names.IndexOf(layerName);
			if (layer >= 0)
				return layer;
			// A name not in the table gets a new layer here, so "Enemy" asked first returns 8. The
			// engine instead returns -1 for any name the project has not defined.
			if (_names.Count >= 32)
				return -1;
			_names.Add(layerName);
			return _names.Count - 1;
		}
	}

	public struct Bounds
	{
		Vector3 _center;
		Vector3 _extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			_center = center;
			_extents = size * 0.5f;
		}

		public Vector3 center
		{
			get { return _center; }
			set { _center = value; }
		}

		public Vector3 size
		{
			get { return _extents * 2f; }
			set { _extents = value * 0.5f; }
		}

		public Vector3 extents
		{
			get { return _extents; }
			set { _extents = value; }
		}

		public Vector3 min
		{
			get { return _center - _extents; }
		}

		public Vector3 max
		{
			get { return _center + _extents; }
		}

		public bool Intersects(Bounds other)
		{
			Vector3 aMin = min, aMax = max, bMin = other.min, bMax = other.max;
			return aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z;
		}

		internal void Encapsulate(Vector3 point)
		{
			Vector3 newMin = new Vector3(Mathf.Min(min.x, point.x), Mathf.Min(min.y, point.y), Mathf.Min(min.z, point.z));
			Vector3 newMax = new Vector3(Mathf.Max(max.x, point.x), Mathf.Max(max.y, point.y), Mathf.Max(max.z, point.z));
			_center = (newMin + newMax) * 0.5f;
			_extents = (newMax - newMin) * 0.5f;
		}
	}
}
