using UnityEngine;

/// <summary>
/// Finds a machine's root object from any of its parts.
/// </summary>
internal static class MachineRootFinder
{
	public static GameObject FindRoot(Transform part)
	{
		return part.root.gameObject;
	}
}
