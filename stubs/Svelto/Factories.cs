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

	/// <summary>Builds copies of prefabs and reports each of their MonoBehaviours to the context.</summary>
	public class GameObjectFactory : IGameObjectFactory
	{
		readonly IUnityContextHierarchyChangedListener _listener;

		public GameObjectFactory(IUnityContextHierarchyChangedListener listener)
		{
			_listener = listener;
		}

		/// <summary>A loaded resource is a blank object kept out of the world, so its copy is switched on.</summary>
		public GameObject Build(string prefabName)
		{
			GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(prefabName));
			go.SetActive(true);
			return Report(go);
		}

		/// <summary>The copy is as active as the prefab.</summary>
		public GameObject Build(GameObject prefab)
		{
			return Report(UnityEngine.Object.Instantiate(prefab));
		}

		GameObject Report(GameObject go)
		{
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
