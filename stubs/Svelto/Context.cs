// Stand-in for the Svelto framework's context: composition roots, the scene context that runs one, and the framework notifier with its listeners.
using System.Collections.Generic;
using UnityEngine;

namespace Svelto.Context
{
	public interface ICompositionRoot
	{
		void OnContextInitialized();
		void OnContextDestroyed();
	}

	public interface IUnityContextHierarchyChangedListener
	{
		void OnMonobehaviourAdded(MonoBehaviour component);
		void OnMonobehaviourRemoved(MonoBehaviour component);
	}

	public interface IWaitForFrameworkInitialization
	{
		void OnFrameworkInitialized();
	}

	public interface IWaitForFrameworkDestruction
	{
		void OnFrameworkDestroyed();
	}

	public interface IContextNotifer
	{
		void AddFrameworkInitializationListener(IWaitForFrameworkInitialization listener);
		void AddFrameworkDestructionListener(IWaitForFrameworkDestruction listener);
		void NotifyFrameworkInitialized();
		void NotifyFrameworkDeinitialized();
	}

	/// <summary>Calls its listeners, in the order they were added, when the framework starts and when it ends.</summary>
	public class SvelteContextNotifer : IContextNotifer
	{
		readonly List<IWaitForFrameworkInitialization> _initializationListeners = new List<IWaitForFrameworkInitialization>();
		readonly List<IWaitForFrameworkDestruction> _destructionListeners = new List<IWaitForFrameworkDestruction>();

		public void AddFrameworkInitializationListener(IWaitForFrameworkInitialization listener)
		{
			_initializationListeners.Add(listener);
		}

		public void AddFrameworkDestructionListener(IWaitForFrameworkDestruction listener)
		{
			_destructionListeners.Add(listener);
		}

		public void NotifyFrameworkInitialized()
		{
			foreach (IWaitForFrameworkInitialization listener in _initializationListeners.ToArray())
				listener.OnFrameworkInitialized();
		}

		public void NotifyFrameworkDeinitialized()
		{
			foreach (IWaitForFrameworkDestruction listener in _destructionListeners.ToArray())
				listener.OnFrameworkDestroyed();
		}
	}

	/// <summary>
	/// The scene's context: it creates the composition root when it wakes and reports the scene's
	/// behaviours under it to the root, initializes the context on Start and destroys it with the object.
	/// </summary>
	public class UnityContext<T> : MonoBehaviour where T : class, ICompositionRoot, new()
	{
		T _applicationRoot;

		void Awake()
		{
			_applicationRoot = new T();
			IUnityContextHierarchyChangedListener listener = _applicationRoot as IUnityContextHierarchyChangedListener;
			if (listener == null)
				return;
			foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (behaviour != this)
					listener.OnMonobehaviourAdded(behaviour);
			}
		}

		void Start()
		{
			_applicationRoot.OnContextInitialized();
		}

		void OnDestroy()
		{
			if (_applicationRoot != null)
				_applicationRoot.OnContextDestroyed();
		}
	}
}
