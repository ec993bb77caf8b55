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

		/// <summary>
		/// Only this object's own Behaviours are told of the change, whether or not each is enabled
		/// and even under an inactive parent, unlike Unity, which also runs OnDisable or OnEnable
		/// on the enabled Behaviours of children whose activeInHierarchy changes.
		/// </summary>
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

		/// <summary>A copy of the object and its children; references inside the copied hierarchy point at the copies, and the copies wake once all are made.</summary>
		internal GameObject Clone()
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			List<Component> added = new List<Component>();
			GameObject copy = CloneTree(copies, added);
			foreach (Component component in added)
			{
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (field.DeclaringType == typeof(Component) || field.DeclaringType == typeof(Object))
						continue;
					object value = field.GetValue(component);
					Object mapped;
					if (value is Object && copies.TryGetValue((Object)value, out mapped))
						field.SetValue(component, mapped);
					else if (value is Array && typeof(Object).IsAssignableFrom(value.GetType().GetElementType()))
					{
						Array array = (Array)((Array)value).Clone();
						for (int i = 0; i < array.Length; i++)
						{
							Object element = array.GetValue(i) as Object;
							if (element != null && copies.TryGetValue(element, out mapped))
								array.SetValue(mapped, i);
						}
						field.SetValue(component, array);
					}
				}
			}
			foreach (Component component in added)
			{
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Added();
			}
			return copy;
		}

		GameObject CloneTree(Dictionary<Object, Object> copies, List<Component> added)
		{
			// The copy keeps the original's name, unlike Unity's Instantiate, which adds "(Clone)"
			// to the root copy's name.
			GameObject copy = new GameObject(name);
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy._active = _active;
			copy.tag = tag;
			copy.layer = layer;
			foreach (Component component in components)
			{
				if (component is Transform)
					continue;
				Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
				clone.Attach(copy);
				// Every instance field is copied, private and unserialized ones too, and a List or
				// an array of non-Object elements is shared with the original, unlike Unity's
				// Instantiate, which copies only serialized fields and gives the copy its own
				// collections.
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (field.DeclaringType != typeof(Component) && field.DeclaringType != typeof(Object))
						field.SetValue(clone, field.GetValue(component));
				}
				copy.components.Add(clone);
				copies[component] = clone;
				added.Add(clone);
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.CloneTree(copies, added).transform.SetParent(copy.transform, false);
			return copy;
		}
	}
}
