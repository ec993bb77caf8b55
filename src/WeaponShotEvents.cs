using System;

/// <summary>
/// A weapon's shots, heard by shooter id.
/// </summary>
internal sealed class WeaponShotEvents
{
	Action<int> _onShot = delegate { };

	public void AddShotListener(Action<int> listener)
	{
		_onShot += listener;
	}

	public void RemoveShotListener(Action<int> listener)
	{
		_onShot -= listener;
	}
}
