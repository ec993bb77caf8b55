// Stand-in for the Svelto framework's entity system (Svelto.ES): components, engines and the root that hands each component to the engines that handle it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Svelto.ES
{
	public interface IComponent
	{
	}

	public interface IEngine
	{
	}

	/// <summary>An engine handles the components of each type T it declares: it is given them as they are added and removed.</summary>
	public interface IEngine<T> : IEngine
	{
		void Add(T component);
		void Remove(T component);
	}

	public interface IEnginesRoot
	{
		void AddEngine(IEngine engine);
		void AddComponent(IComponent component);
		void RemoveComponent(IComponent component);
	}

	/// <summary>
	/// Each component added reaches every engine that handles its type, whether the engine was
	/// added before or after it; removing it hands it to the same engines again.
	/// </summary>
	public class EnginesRoot : IEnginesRoot
	{
		readonly List<IEngine> _engines = new List<IEngine>();
		readonly List<IComponent> _components = new List<IComponent>();

		public void AddEngine(IEngine engine)
		{
			_engines.Add(engine);
			foreach (IComponent component in _components.ToArray())
				Dispatch(engine, component, "Add");
		}

		public void AddComponent(IComponent component)
		{
			_components.Add(component);
			foreach (IEngine engine in _engines.ToArray())
				Dispatch(engine, component, "Add");
		}

		public void RemoveComponent(IComponent component)
		{
			if (!_components.Remove(component))
				return;
			foreach (IEngine engine in _engines.ToArray())
				Dispatch(engine, component, "Remove");
		}

		static void Dispatch(IEngine engine, IComponent component, string methodName)
		{
			if (engine == null || component == null)
				return;
			foreach (Type handled in engine.GetType().GetInterfaces())
			{
				if (!handled.IsGenericType || handled.GetGenericTypeDefinition() != typeof(IEngine<>))
					continue;
				if (!handled.GetGenericArguments()[0].IsInstanceOfType(component))
					continue;
				try
				{
					handled.GetMethod(methodName).Invoke(engine, new object[] { component });
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}
}
