/*
 * Fills one tech-tree state prefab's labels and sprite from the TechTreeCubeButton it belongs to,
 * each time the state is enabled. The name label and sprite are always written; the other labels
 * are written only when the prefab has them.
 */
using UnityEngine;

namespace Mothership
{
	public class TechTreeItemState : MonoBehaviour
	{
		public UILabel nameLabel;

		public UISprite cubeSprite;

		public UILabel buttonLabel;

		public UILabel premiumCountdown;

		public UILabel techPointsTierView;

		public UILabel playerLevelRequired;

		/// <summary>
		/// Shared by all instances: the tier label's text, captured by the first instance whose
		/// Awake finds a tier label, and used as a prefix afterwards.
		/// </summary>
		private static string cubeTechPointsTierText;

		private TechTreeCubeButton techTreeItemValue;

		public TechTreeCubeButton techTreeItem
		{
			get
			{
				return techTreeItemValue;
			}
			set
			{
				techTreeItemValue = value;
			}
		}

		private void Awake()
		{
			if (techPointsTierView != null && TechTreeItemState.cubeTechPointsTierText == null)
			{
				TechTreeItemState.cubeTechPointsTierText = techPointsTierView.text;
			}
		}

		private void OnEnable()
		{
			// techTreeItem must be set before this object is enabled, since it is read without a
			// null check.
			cubeSprite.spriteName = techTreeItem.cubeSpriteName;
			nameLabel.text = techTreeItem.cubeName;
			if (buttonLabel != null)
			{
				buttonLabel.text = techTreeItem.buttonLabelText;
			}
			if (techPointsTierView != null)
			{
				// Prefix plus tier: a prefix of "Tier " with a tier of "3" gives "Tier 3".
				techPointsTierView.text = TechTreeItemState.cubeTechPointsTierText + techTreeItem.techPointsTier;
			}
			if (playerLevelRequired != null)
			{
				playerLevelRequired.text = techTreeItem.playerLevelRequired.ToString();
			}
		}
	}
}
