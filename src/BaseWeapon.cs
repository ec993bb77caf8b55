using UnityEngine;

/// <summary>
/// A weapon on a machine; its shot events carry the shooter's id.
/// </summary>
internal class BaseWeapon : MonoBehaviour
{
	readonly WeaponShotEvents _shotEvents = new WeaponShotEvents();

	public WeaponShotEvents __n4d99b9c3aae23d2cc9eda73d()
	{
		return _shotEvents;
	}
}
