// Stand-in for the game engine's base object (UnityEngine.Object): names, identity, Destroy and Instantiate.
using System;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Destruction happens at once here, unlike the engine, which puts the actual destruction
		/// off until after the current frame's update.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed)
				return;
			if (obj is GameObject)
				((GameObject)obj).DestroyNow();
			else if (obj is Component)
				((Component)obj).DestroyComponent();
		}

		/// <summary>
		/// The delay is ignored and the object goes at once, unlike the engine, which destroys it
		/// after that many seconds.
		/// </summary>
		public static void Destroy(Object obj, float delay)
		{
			Destroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static Object Instantiate(Object original)
		{
			if (original is GameObject)
				return ((GameObject)original).Clone();
			if (original is Component)
			{
				GameObject copy = ((Component)original).gameObject.Clone();
				return copy.GetComponent(original.GetType());
			}
			return original;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			GameObject go = copy as GameObject ?? (copy is Component ? ((Component)copy).gameObject : null);
			if (go != null)
			{
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return copy;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string text)
		{
		}
	}
}
