// Stand-in for the Svelto framework's factories: game objects built from resources and MonoBehaviours, reported to the context.
using System;
using Svelto.Context;
using UnityEngine;

namespace Svelto.Factories
{
	public interface IGameObjectFactory
	{
		GameObject Build(string prefabName);
		GameObject Build(GameObject prefab);
	}

	public interface IMonoBehaviourFactory
	{
		T Build<T>(Func<T> constructor) where T : MonoBehaviour;
	}

	/// <summary>Builds active copies of prefabs and reports each of their MonoBehaviours to the context.</summary>
	public class GameObjectFactory : IGameObjectFactory
	{
		readonly IUnityContextHierarchyChangedListener _listener;

		public GameObjectFactory(IUnityContextHierarchyChangedListener listener)
		{
			_listener = listener;
		}

		public GameObject Build(string prefabName)
		{
			return Build(Resources.Load<GameObject>(prefabName));
		}

		public GameObject Build(GameObject prefab)
		{
			GameObject go = UnityEngine.Object.Instantiate(prefab);
			go.SetActive(true);
			foreach (MonoBehaviour behaviour in go.GetComponentsInChildren<MonoBehaviour>(true))
				_listener.OnMonobehaviourAdded(behaviour);
			return go;
		}
	}

	/// <summary>Builds a MonoBehaviour with the given constructor and reports it to the context.</summary>
	public class MonoBehaviourFactory : IMonoBehaviourFactory
	{
		readonly IUnityContextHierarchyChangedListener _listener;

		public MonoBehaviourFactory(IUnityContextHierarchyChangedListener listener)
		{
			_listener = listener;
		}

		public T Build<T>(Func<T> constructor) where T : MonoBehaviour
		{
			T behaviour = constructor();
			_listener.OnMonobehaviourAdded(behaviour);
			return behaviour;
		}
	}
}
