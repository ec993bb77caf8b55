using System.Collections.Generic;

/// <summary>
/// One loot round's result: each looted cube with its count.
/// </summary>
internal sealed class DamageResult
{
	public List<KeyValuePair<Cube, int>> lootedCubes = new List<KeyValuePair<Cube, int>>();
}
