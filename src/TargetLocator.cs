/*
 * Looks up each target's GameObject by type and id, and searches the table backward to find the id
 * holding a given object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The object of each target.
/// </summary>
internal sealed class TargetLocator : TargetTable<GameObject>
{
	public GameObject GetTarget(TargetType type, int id)
	{
		return Get(type, id);
	}

	public int FindTargetID(TargetType type, GameObject target)
	{
		foreach (KeyValuePair<KeyValuePair<TargetType, int>, GameObject> entry in entries)
		{
			if (entry.Key.Key == type && entry.Value == target)
			{
				return entry.Key.Value;
			}
		}
		// -1 means no entry of that type holds the object.
		return -1;
	}
}
