using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out one shared instance of each service type; a MonoBehaviour service lives on its own
/// object.
/// </summary>
internal sealed class ServiceLocator
{
	private static ServiceLocator instance;

	private Dictionary<Type, object> services = new Dictionary<Type, object>();

	public static ServiceLocator GetInstance()
	{
		if (instance == null)
		{
			instance = new ServiceLocator();
		}
		return instance;
	}

	public T GetService<T>() where T : class, new()
	{
		object service;
		if (!services.TryGetValue(typeof(T), out service) || (service is UnityEngine.Object && !(UnityEngine.Object)service))
		{
			if (typeof(MonoBehaviour).IsAssignableFrom(typeof(T)))
			{
				service = new GameObject(typeof(T).Name).AddComponent(typeof(T));
			}
			else
			{
				service = new T();
			}
			services[typeof(T)] = service;
		}
		return (T)service;
	}
}
