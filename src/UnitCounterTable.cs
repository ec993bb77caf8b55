/*
 * Keeps per-unit tallies keyed by uint, where each unit must be registered before its counts
 * change.
 */
using System.Collections.Generic;

internal sealed class UnitCounterTable {
  Dictionary<int, Dictionary<uint, int>> _counts = new Dictionary<int, Dictionary<uint, int>>();

  public void AddUnit(int aUnitId) {
    // Dictionary.Add throws if the unit is already registered, so it must be removed before being
    // added again.
    _counts.Add(aUnitId, new Dictionary<uint, int>());
  }

  public void RemoveUnit(int aUnitId) {
    _counts.Remove(aUnitId);
  }

  public bool HasUnit(int aUnitId) {
    return _counts.ContainsKey(aUnitId);
  }

  public void AddCount(int aUnitId, uint aKey, int aAmount) {
    // Indexing throws KeyNotFoundException for an unregistered unit. A new key starts at aAmount;
    // for example, adding 3 then -1 for one key leaves 2.
    if (!_counts[aUnitId].ContainsKey(aKey)) {
      _counts[aUnitId].Add(aKey, aAmount);
    } else {
      _counts[aUnitId][aKey] += aAmount;
    }
  }

  public Dictionary<uint, int> GetCounts(int aUnitId) {
    // Returns the live inner dictionary, so changes made by callers alter the table.
    return _counts[aUnitId];
  }
}
