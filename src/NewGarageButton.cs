using UnityEngine;

/// <summary>
/// The garage's tile for buying a new bay, showing its price.
/// </summary>
public class NewGarageButton : MonoBehaviour
{
	public UILabel[] newGaragePriceLabel;
}
