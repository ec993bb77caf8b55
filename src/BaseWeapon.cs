using UnityEngine;

/// <summary>
/// A weapon on a machine; its shot events carry the shooter's id.
/// </summary>
internal class BaseWeapon : MonoBehaviour
{
	readonly WeaponShotEvents _shotEvents = new WeaponShotEvents();

	public WeaponShotEvents GetShotEvents()
	{
		return _shotEvents;
	}
}
