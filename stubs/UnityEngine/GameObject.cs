// Stand-in for the game engine's GameObject: a named object in the world holding components and a transform.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool _active = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			PlayerLoop.gameObjects.Add(this);
			AddComponent(typeof(Transform));
			foreach (Type type in types)
				AddComponent(type);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag { get; set; }
		public int layer { get; set; }

		public bool activeSelf
		{
			get { return _active; }
		}

		public bool activeInHierarchy
		{
			get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_active == value)
				return;
			_active = value;
			foreach (Component component in components.ToArray())
			{
				if (component is Behaviour)
					((Behaviour)component).OnActiveChanged(value);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.Attach(this);
			components.Add(component);
			if (component is MonoBehaviour)
				((MonoBehaviour)component).Added();
			return component;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component))
					return component;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T)
					found.Add((T)(object)component);
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !_active)
				return;
			foreach (Component component in components)
			{
				if (component is T)
					found.Add((T)(object)component);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found, includeInactive);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour)
					((MonoBehaviour)component).RunMessage(methodName, value);
			}
		}

		public void BroadcastMessage(string methodName, object value = null)
		{
			SendMessage(methodName, value);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.BroadcastMessage(methodName, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in PlayerLoop.gameObjects)
			{
				if (go.name == name && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		internal void DestroyNow()
		{
			Transform own = transform;
			foreach (Transform child in own.children.ToArray())
				child.gameObject.DestroyNow();
			Component[] all = components.ToArray();
			for (int i = all.Length - 1; i >= 0; i--)
				all[i].DestroyComponent();
			destroyed = true;
			if (own.parent != null)
				own.parent.children.Remove(own);
			PlayerLoop.gameObjects.Remove(this);
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name);
			copy._active = _active;
			copy.tag = tag;
			copy.layer = layer;
			foreach (Component component in components)
			{
				if (component is Transform)
					continue;
				Component added = (Component)Activator.CreateInstance(component.GetType(), true);
				added.Attach(copy);
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (field.DeclaringType != typeof(Component) && field.DeclaringType != typeof(Object))
						field.SetValue(added, field.GetValue(component));
				}
				copy.components.Add(added);
				if (added is MonoBehaviour)
					((MonoBehaviour)added).Added();
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone().transform.SetParent(copy.transform, false);
			return copy;
		}
	}
}
