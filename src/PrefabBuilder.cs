using UnityEngine;

/// <summary>
/// Makes an object in the world from a prefab.
/// </summary>
internal static class PrefabBuilder
{
	public static GameObject Build(GameObject prefab)
	{
		return Object.Instantiate(prefab);
	}
}
