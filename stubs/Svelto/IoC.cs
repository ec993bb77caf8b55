// Stand-in for the Svelto framework's IoC container: bindings, singletons built on demand, [Inject] properties and the after-injection call.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Svelto.Context;
using UnityEngine;

namespace Svelto.IoC
{
	[AttributeUsage(AttributeTargets.Property)]
	public class InjectAttribute : Attribute
	{
	}

	/// <summary>Called on an object once its [Inject] properties are filled.</summary>
	public interface IInitialize
	{
		void OnDependenciesInjected();
	}

	public interface IContainer
	{
		IBinder<TContract> Bind<TContract>();
		void BindSelf<TContract>();
		TContract Build<TContract>();
		TContract Inject<TContract>(TContract obj);
	}

	public interface IBinder<TContract>
	{
		void AsSingle<TImplementation>() where TImplementation : TContract;
		void AsSingle<TImplementation>(TImplementation instance) where TImplementation : TContract;
	}
}

namespace Svelto.IoC.Extensions.Context
{
	/// <summary>
	/// The container of a Svelto context. Every binding gives one instance, shared by the bindings
	/// of the same class. Objects it builds that wait for the framework's initialization or
	/// destruction are registered with the context's notifier.
	/// </summary>
	public class ContextContainer : IContainer
	{
		readonly IContextNotifer _notifier;
		readonly Dictionary<Type, Type> _bindings = new Dictionary<Type, Type>();
		readonly Dictionary<Type, object> _given = new Dictionary<Type, object>();
		readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

		public ContextContainer(IContextNotifer notifier)
		{
			_notifier = notifier;
			_given[typeof(IContainer)] = this;
		}

		public IBinder<TContract> Bind<TContract>()
		{
			return new Binder<TContract>(this);
		}

		public void BindSelf<TContract>()
		{
			Bind(typeof(TContract), typeof(TContract));
		}

		public TContract Build<TContract>()
		{
			return (TContract)Resolve(typeof(TContract));
		}

		public TContract Inject<TContract>(TContract obj)
		{
			InjectProperties(obj);
			return obj;
		}

		void Bind(Type contract, Type implementation)
		{
			_given.Remove(contract);
			_bindings[contract] = implementation;
		}

		void BindInstance(Type contract, object instance)
		{
			_bindings.Remove(contract);
			_given[contract] = new GivenInstance(instance);
		}

		object Resolve(Type contract)
		{
			object given;
			if (_given.TryGetValue(contract, out given))
			{
				GivenInstance pending = given as GivenInstance;
				if (pending == null)
					return given;
				// An instance handed to AsSingle is injected the first time it is asked for.
				_given[contract] = pending.instance;
				if (pending.instance != null)
					InjectProperties(pending.instance);
				return pending.instance;
			}

			Type implementation;
			if (!_bindings.TryGetValue(contract, out implementation))
			{
				if (contract.IsInterface || contract.IsAbstract)
					throw new InvalidOperationException("Svelto.IoC: no binding for " + contract.FullName);
				implementation = contract;
			}

			object instance;
			if (_instances.TryGetValue(implementation, out instance))
				return instance;

			instance = Construct(implementation);
			_instances[implementation] = instance;
			InjectProperties(instance);

			if (instance is IWaitForFrameworkInitialization)
				_notifier.AddFrameworkInitializationListener((IWaitForFrameworkInitialization)instance);
			if (instance is IWaitForFrameworkDestruction)
				_notifier.AddFrameworkDestructionListener((IWaitForFrameworkDestruction)instance);

			return instance;
		}

		object Construct(Type implementation)
		{
			if (typeof(Component).IsAssignableFrom(implementation))
				return new GameObject(implementation.Name).AddComponent(implementation);

			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			ConstructorInfo chosen = implementation.GetConstructor(flags, null, Type.EmptyTypes, null);
			if (chosen == null)
			{
				foreach (ConstructorInfo constructor in implementation.GetConstructors(flags))
				{
					if (chosen == null || constructor.GetParameters().Length > chosen.GetParameters().Length)
						chosen = constructor;
				}
			}
			if (chosen == null)
				throw new InvalidOperationException("Svelto.IoC: " + implementation.FullName + " has no constructor");

			ParameterInfo[] parameters = chosen.GetParameters();
			object[] arguments = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
				arguments[i] = Resolve(parameters[i].ParameterType);
			try
			{
				return chosen.Invoke(arguments);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		void InjectProperties(object obj)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type type = obj.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				foreach (PropertyInfo property in type.GetProperties(flags))
				{
					if (!property.IsDefined(typeof(InjectAttribute), true))
						continue;
					MethodInfo setter = property.GetSetMethod(true);
					if (setter == null)
						continue;
					// A property of an interface that nothing binds stays unset.
					Type contract = property.PropertyType;
					if ((contract.IsInterface || contract.IsAbstract) && !_bindings.ContainsKey(contract) && !_given.ContainsKey(contract))
						continue;
					object value = Resolve(contract);
					try
					{
						setter.Invoke(obj, new object[] { value });
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
				}
			}

			if (obj is IInitialize)
				((IInitialize)obj).OnDependenciesInjected();
		}

		sealed class GivenInstance
		{
			public readonly object instance;

			public GivenInstance(object instance)
			{
				this.instance = instance;
			}
		}

		sealed class Binder<TContract> : IBinder<TContract>
		{
			readonly ContextContainer _container;

			public Binder(ContextContainer container)
			{
				_container = container;
			}

			public void AsSingle<TImplementation>() where TImplementation : TContract
			{
				_container.Bind(typeof(TContract), typeof(TImplementation));
			}

			public void AsSingle<TImplementation>(TImplementation instance) where TImplementation : TContract
			{
				_container.BindInstance(typeof(TContract), instance);
			}
		}
	}
}
