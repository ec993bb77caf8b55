using UnityEngine;

/// <summary>
/// A bay's tile in the garage: its bay number, robot name, tier and ranking, and its toggle.
/// </summary>
public class GarageSlot : MonoBehaviour
{
	public uint slotId;
	public bool isOwned;
	public UIToggleButtonBroadcaster buttonBroadcaster;
	public UILabel bigLabel;
	public UILabel smallLabel;
	public UILabel bigLabelTitle;
	public UILabel smallLabelTitle;
	public UILabel robotNameLabel;
	public UILabel robotRatingLabel;
	public UILabel robotRankingLabel;
	public UILabel robotRankingRolloverLabel;
	public UISprite bigx2Label;
	public UISprite smallx2Label;
	public UITexture thumbnail;

	public void ShowThumbnail(Texture2D texture)
	{
		thumbnail.mainTexture = texture;
	}
}
