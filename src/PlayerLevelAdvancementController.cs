using System;

/// <summary>
/// The player's progress towards the next level: the first XP update is the loaded progress, later
/// ones are changes.
/// </summary>
internal sealed class PlayerLevelAdvancementController : IPlayerLevelAdvancementController
{
	bool _loaded;
	Action<float> _onLoaded = delegate { };
	Action<float> _onChanged = delegate { };

	public void UpdatePlayerXP(uint xp)
	{
		if (_loaded)
		{
			_onChanged(xp);
		}
		else
		{
			_loaded = true;
			_onLoaded(xp);
		}
	}

	public void OnPlayerLevelProgressLoaded(Action<float> onLoaded)
	{
		_onLoaded += onLoaded;
	}

	public void OnPlayerLevelProgressChanged(Action<float> onChanged)
	{
		_onChanged += onChanged;
	}

	public void RemovePlayerLevelProgressLoaded(Action<float> onLoaded)
	{
		_onLoaded -= onLoaded;
	}

	public void RemovePlayerLevelProgressChanged(Action<float> onChanged)
	{
		_onChanged -= onChanged;
	}
}
