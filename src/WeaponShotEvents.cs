using System;

/// <summary>
/// A weapon's shots, heard by shooter id.
/// </summary>
internal sealed class WeaponShotEvents
{
	Action<int> _onShot = delegate { };

	public void ktp(Action<int> listener)
	{
		_onShot += listener;
	}

	public void ktq(Action<int> listener)
	{
		_onShot -= listener;
	}
}
