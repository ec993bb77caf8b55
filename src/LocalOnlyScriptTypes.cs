using UnityEngine;

/// <summary>
/// The short type names of the scripts that only a local cube keeps.
/// </summary>
internal sealed class LocalOnlyScriptTypes : ScriptableObject
{
	public string[] localOnlyCubeScripts = new string[0];
}
