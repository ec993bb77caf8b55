using System.Collections.Generic;

/// <summary>
/// A lookup table for each machine.
/// </summary>
internal sealed class NestedLookupStore
{
	private Dictionary<int, Dictionary<int, int>> tables = new Dictionary<int, Dictionary<int, int>>();

	public void RemoveTable(int machineId)
	{
		tables.Remove(machineId);
	}
}
