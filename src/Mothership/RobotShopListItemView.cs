using System;
using Svelto.SignalChain;
using UnityEngine;

namespace Mothership
{
	/// <summary>
	/// One robot of the shop's list: its name and thumbnail, and its preview and rent buttons.
	/// </summary>
	internal sealed class RobotShopListItemView : MonoBehaviour, IChainListener
	{
		public UILabel robotShopItemLabel;

		public UITexture thumbnail;

		RobotShopCommunityListView list;

		uint index;

		RentalSlotData robot;

		internal void Show(RobotShopCommunityListView list, uint index, RentalSlotData robot)
		{
			this.list = list;
			this.index = index;
			this.robot = robot;
			robot.SetListItem(this);
			robotShopItemLabel.text = robot.GetDisplayName();
		}

		/// <summary>
		/// The featured robot shown; the community list shows none.
		/// </summary>
		internal MachineSummary GetFastTrackRobot()
		{
			return null;
		}

		internal RentalSlotData GetCommunityRobot()
		{
			return robot;
		}

		public void DisplayTexture(Texture2D texture)
		{
			thumbnail.mainTexture = texture;
		}

		public void Listen<T>(T message)
		{
			if (!(message is ButtonType))
			{
				return;
			}
			ButtonType buttonType = (ButtonType)Convert.ToInt32(message);
			if (buttonType == ButtonType.PreviewRobot)
			{
				list.PreviewItem(index);
			}
			else if (buttonType == ButtonType.BeginRentRobot)
			{
				list.RentItem(index);
			}
		}
	}
}
