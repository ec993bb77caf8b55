using UnityEngine;

/// <summary>
/// The garage's tile offering a rental robot.
/// </summary>
public class RandomRentalSlot : MonoBehaviour
{
	public UILabel[] rentalPriceLabels;
	public UILabel nameLabel;
	public uint id;
	public UITexture thumbnail;

	public void ShowThumbnail(Texture2D texture)
	{
		thumbnail.mainTexture = texture;
	}
}
