using System.Collections.Generic;
using Svelto.Factories;
using UnityEngine;

/// <summary>
/// Builds the hangar's objects: prefabs the hangar holds by name are copied, any other name is
/// loaded from the resources.
/// </summary>
internal sealed class HangarGameObjectFactory : IGameObjectFactory
{
	readonly IGameObjectFactory _factory;
	readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

	public HangarGameObjectFactory(IGameObjectFactory factory)
	{
		_factory = factory;
	}

	public void AddPrefab(string prefabName, GameObject prefab)
	{
		prefab.SetActive(false);
		_prefabs[prefabName] = prefab;
	}

	public GameObject Build(string prefabName)
	{
		GameObject prefab;
		if (_prefabs.TryGetValue(prefabName, out prefab))
			return _factory.Build(prefab);
		return _factory.Build(prefabName);
	}

	public GameObject Build(GameObject prefab)
	{
		return _factory.Build(prefab);
	}
}
