using System;
using System.Collections.Generic;
using Svelto.IoC;
using Svelto.SignalChain;
using UnityEngine;
using Wintellect.PowerCollections;

namespace Mothership
{
	/// <summary>
	/// The shop's community robots, one item a robot in list order, with a show-more button while
	/// pages are left. A number sent up to the list is the tier to show; its items raise the
	/// preview and rent events with their index.
	/// </summary>
	internal sealed class RobotShopCommunityListView : MonoBehaviour, CollectorBase, IChainListener
	{
		public GameObject showMoreButton;

		public event Action<uint> OnRobotPreviewEvent;

		public event Action<uint> OnRobotRentEvent;

		public event Action<int> OnTierValueUpdatedEvent;

		public event Action OnUpdatePressedEvent;

		public event Action ShowMoreEvent;

		readonly List<RobotShopListItemView> items = new List<RobotShopListItemView>();

		[Inject]
		internal RobotShopCommunityController CommunityController
		{
			private get;
			set;
		}

		public void OnDependenciesInjected()
		{
			CommunityController.BindCommunityView(this);
		}

		internal void ShowRobots(BigList<RentalSlotData> robots, bool showMore)
		{
			for (int i = 0; i < items.Count; i++)
			{
				Destroy(items[i].gameObject);
			}
			items.Clear();
			for (int i = 0; i < robots.Count; i++)
			{
				GameObject itemObject = new GameObject("robotShopItem" + i);
				itemObject.transform.SetParent(transform, false);
				// Items stand in a row in front of the UI camera, one unit apart.
				itemObject.transform.localPosition = new Vector3(i, 0f, 10f);
				// The hover pop-up finds the item under the mouse by its collider on the pop-up's layer.
				itemObject.AddComponent<BoxCollider>();
				itemObject.layer = LayerMask.NameToLayer(StringPool.GetString(-685582816));
				RobotShopListItemView item = itemObject.AddComponent<RobotShopListItemView>();
				item.Show(this, (uint)i, robots[i]);
				items.Add(item);
			}
			showMoreButton.SetActive(showMore);
		}

		internal void PreviewItem(uint index)
		{
			if (OnRobotPreviewEvent != null)
			{
				OnRobotPreviewEvent(index);
			}
		}

		internal void RentItem(uint index)
		{
			if (OnRobotRentEvent != null)
			{
				OnRobotRentEvent(index);
			}
		}

		public void Listen<T>(T message)
		{
			if (message is uint)
			{
				if (OnTierValueUpdatedEvent != null)
				{
					OnTierValueUpdatedEvent(Convert.ToInt32(message));
				}
			}
			else if (message is ButtonType)
			{
				ButtonType buttonType = (ButtonType)Convert.ToInt32(message);
				if (buttonType == ButtonType.RefreshShopRequest && OnUpdatePressedEvent != null)
				{
					OnUpdatePressedEvent();
				}
				else if (buttonType == ButtonType.ShowMoreRobot && ShowMoreEvent != null)
				{
					ShowMoreEvent();
				}
			}
		}
	}
}
