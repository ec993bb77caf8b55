// Stand-in for the game engine's Transform: position, rotation and scale in a parent hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			// Only world position and rotation are kept here; Unity also adjusts localScale when
			// worldPositionStays is true.
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if (_parent != null)
				_parent.children.Remove(this);
			_parent = newParent;
			if (_parent != null)
				_parent.children.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform root
		{
			get { return _parent == null ? this : _parent.root; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string childName)
		{
			// Matches direct children by exact name only; Unity's Find also follows
			// slash-separated paths.
			foreach (Transform child in children)
			{
				if (child.gameObject.name == childName)
					return child;
			}
			return null;
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			// Uses only this transform's own localScale, while Unity applies the full world
			// matrix, parent scales included.
			return position + rotation * Vector3.Scale(localScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(rotation) * direction;
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
			else
				rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public enum Space
	{
		World,
		Self
	}
}
