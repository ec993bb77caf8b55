/*
 * Keeps WeaponRaycast components in a dictionary keyed by an integer ID.
 */
using System.Collections.Generic;

public class WeaponRaycastContainer
{
	private Dictionary<int, WeaponRaycast> weaponRaycasts = new Dictionary<int, WeaponRaycast>();

	public void RegisterWeaponRaycast(int ID, WeaponRaycast weaponRaycast)
	{
		// Add throws if the ID is already registered.
		this.weaponRaycasts.Add(ID, weaponRaycast);
	}

	public void UnregisterWeaponRaycast(int ID)
	{
		this.weaponRaycasts.Remove(ID);
	}

	public WeaponRaycast GetWeaponRaycast(int ID)
	{
		// The indexer throws KeyNotFoundException for an ID that is not registered.
		return this.weaponRaycasts[ID];
	}
}
