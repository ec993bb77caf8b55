using System;

/// <summary>
/// The player's level: listeners hear each change, and separately the level set after loading.
/// </summary>
internal sealed class ArmouryService : IPlayerLevel
{
	uint _level;
	Action<uint> _onChanged = delegate { };
	Action<uint> _onChangedAfterLoading = delegate { };

	public void UpdatePlayerLevel(uint level)
	{
		_level = level;
		_onChanged(level);
	}

	/// <summary>
	/// Returns whether the loaded level differs from the one held.
	/// </summary>
	public bool SetPlayerLevelAfterLoad(uint level)
	{
		bool changed = level != _level;
		_level = level;
		_onChangedAfterLoading(level);
		return changed;
	}

	public void OnPlayerLevelChanged(Action<uint> onChanged)
	{
		_onChanged += onChanged;
	}

	public void UnregisterOnPlayerLevelChanged(Action<uint> onChanged)
	{
		_onChanged -= onChanged;
	}

	public void OnPlayerLevelChangedAfterLoading(Action<uint> onChanged)
	{
		_onChangedAfterLoading += onChanged;
	}

	public void UnregisterOnPlayerLevelChangedAfterLoading(Action<uint> onChanged)
	{
		_onChangedAfterLoading -= onChanged;
	}
}
