/*
 * Register overwrites an existing entry, Unregister ignores a missing one, and Get throws
 * KeyNotFoundException for an unregistered target, so check IsRegistered first.
 */
using System.Collections.Generic;

/// <summary>
/// A value for each target, keyed by the target's kind and id.
/// </summary>
internal class TargetTable<T>
{
	/// <summary>
	/// Id 3 as Player and id 3 as TeamBase are separate keys.
	/// </summary>
	protected Dictionary<KeyValuePair<TargetType, int>, T> entries = new Dictionary<KeyValuePair<TargetType, int>, T>();

	public void RegisterTarget(TargetType type, int id, T value)
	{
		entries[new KeyValuePair<TargetType, int>(type, id)] = value;
	}

	public bool IsRegistered(TargetType type, int id)
	{
		return entries.ContainsKey(new KeyValuePair<TargetType, int>(type, id));
	}

	public void UnregisterTarget(TargetType type, int id)
	{
		entries.Remove(new KeyValuePair<TargetType, int>(type, id));
	}

	protected T Get(TargetType type, int id)
	{
		return entries[new KeyValuePair<TargetType, int>(type, id)];
	}
}
