// Stand-in for the game engine's Component and Behaviour: a part attached to a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject _gameObject;

		internal void Attach(GameObject owner)
		{
			_gameObject = owner;
			// The name is copied once here, so renaming the GameObject later leaves this
			// component's name as it was in this stub, unlike Unity, where a component's name is
			// always its object's.
			name = owner.name;
		}

		public GameObject gameObject
		{
			get { return _gameObject; }
		}

		public Transform transform
		{
			get { return _gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return _gameObject.GetComponent<Rigidbody>(); }
		}

		public string tag
		{
			get { return _gameObject.tag; }
			set { _gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return _gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return _gameObject.GetComponent(type);
		}

		public T[] GetComponents<T>()
		{
			return _gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return _gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return _gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName, object value = null)
		{
			_gameObject.SendMessage(methodName, value);
		}

		internal virtual void DestroyComponent()
		{
			destroyed = true;
			_gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (gameObject.activeInHierarchy)
					OnActiveChanged(value);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return _enabled && gameObject.activeInHierarchy; }
		}

		internal virtual void OnActiveChanged(bool active)
		{
		}
	}
}
