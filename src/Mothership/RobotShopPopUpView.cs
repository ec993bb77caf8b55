/*
 * Shows a pop-up that follows the mouse over the robot-shop list, using one fast-track panel pair
 * and one community panel pair that fade in and out. Each frame, Update raycasts from the UI
 * camera against one named layer to find the RobotShopListItemView under the cursor. When that
 * item changes, it picks the panel kind, fades the old kind to 0 and the new kind to 1, and fills
 * the matching RobotShopPopUpItemView. The visible kind's panels are then placed around the cursor
 * by updatePopUp, and both fade states are stepped by updateTransitionState.
 */
using UnityEngine;

namespace Mothership
{
	public sealed class RobotShopPopUpView : MonoBehaviour
	{
		public UIPanel fastTrackContentPanel;

		public UIPanel fastTrackArrowPanel;

		public UISprite fastTrackBody;

		public UISprite fastTrackArrowBody;

		public UIPanel communityContentPanel;

		public UIPanel communityArrowPanel;

		public UISprite communityBody;

		public UISprite communityArrowBody;

		/// <summary>
		/// Used when the cursor is in the upper half, placing content below the cursor; x is
		/// negated on the right half.
		/// </summary>
		public Vector2 panelOffsetBelow;

		/// <summary>
		/// Used when the cursor is in the lower half, added on top of the content sprite's height;
		/// x is negated on the right half.
		/// </summary>
		public Vector2 panelOffsetAbove;

		public RobotShopPopUpItemView communityItemView;

		public RobotShopPopUpItemView fastTrackItemView;

		/// <summary>
		/// Fade state for each panel pair; both start idle with a target of 0.
		/// </summary>
		private RobotShopPopUpView.PanelFade _fasttrackPopUpState = new RobotShopPopUpView.PanelFade();

		private RobotShopPopUpView.PanelFade _communityPopUpState = new RobotShopPopUpView.PanelFade();

		private Camera _uiCamera;

		private RobotShopListItemView _currentItem;

		/// <summary>
		/// The kind whose panels are faded in or fading in; it starts as None.
		/// </summary>
		private RobotShopPopUpView.PopUpPanelKind _popUpVisibleType;

		private LayerMask _layerMask;

		private void Start()
		{
			this._uiCamera = UICamera.mainCamera;
			// Panels start fully transparent but active, so showing them later is only an alpha
			// fade.
			this.fastTrackContentPanel.alpha = this.fastTrackArrowPanel.alpha = 0f;
			this.communityContentPanel.alpha = this.communityArrowPanel.alpha = 0f;
			this.fastTrackContentPanel.gameObject.SetActive(true);
			this.fastTrackArrowPanel.gameObject.SetActive(true);
			this.communityContentPanel.gameObject.SetActive(true);
			this.communityArrowPanel.gameObject.SetActive(true);
			// Builds a one-bit mask from a named layer, so only colliders on that layer are hit.
			this._layerMask = 1 << LayerMask.NameToLayer(StringPool.GetString(-685582816));
		}

		private void Update()
		{
			Ray ray = this._uiCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			RobotShopListItemView robotShopListItemView = null;
			// Hits beyond 100 units, or on other layers, count as no item.
			if (Physics.Raycast(ray, out raycastHit, 100f, this._layerMask))
			{
				robotShopListItemView = raycastHit.collider.GetComponent<RobotShopListItemView>();
			}
			// The work below runs only when the hovered item changes, including a change to or
			// from nothing.
			if (robotShopListItemView != this._currentItem)
			{
				RobotShopPopUpView.PopUpPanelKind kind = RobotShopPopUpView.PopUpPanelKind.None;
				if (robotShopListItemView != null)
				{
					// An item with a fast-track robot counts as featured; any other hovered item
					// counts as community.
					if (robotShopListItemView.GetFastTrackRobot() != null)
					{
						kind = RobotShopPopUpView.PopUpPanelKind.FastTrack;
					}
					else
					{
						kind = RobotShopPopUpView.PopUpPanelKind.Community;
					}
				}
				// Fades run only when the kind changes; moving between two items of the same kind
				// keeps the panel visible and only refills its content.
				if (kind != this._popUpVisibleType)
				{
					if (this._popUpVisibleType == RobotShopPopUpView.PopUpPanelKind.Community)
					{
						this._communityPopUpState.StartFade(0f);
					}
					else if (this._popUpVisibleType == RobotShopPopUpView.PopUpPanelKind.FastTrack)
					{
						this._fasttrackPopUpState.StartFade(0f);
					}
					if (kind == RobotShopPopUpView.PopUpPanelKind.Community)
					{
						this._communityPopUpState.StartFade(1f);
					}
					else if (kind == RobotShopPopUpView.PopUpPanelKind.FastTrack)
					{
						this._fasttrackPopUpState.StartFade(1f);
					}
					this._popUpVisibleType = kind;
				}
				// Content is refilled for any new hovered item, even when the kind is unchanged.
				if (robotShopListItemView != null)
				{
					if (this._popUpVisibleType == RobotShopPopUpView.PopUpPanelKind.FastTrack)
					{
						this.fastTrackItemView.ShowFastTrackItem(robotShopListItemView.GetFastTrackRobot());
					}
					else if (this._popUpVisibleType == RobotShopPopUpView.PopUpPanelKind.Community)
					{
						this.communityItemView.ShowCommunityItem(robotShopListItemView.GetCommunityRobot());
					}
				}
				this._currentItem = robotShopListItemView;
			}
			if (this._popUpVisibleType == RobotShopPopUpView.PopUpPanelKind.Community)
			{
				this.updatePopUp(this.communityContentPanel, this.communityArrowPanel, this.communityBody, this.communityArrowBody);
			}
			else if (this._popUpVisibleType == RobotShopPopUpView.PopUpPanelKind.FastTrack)
			{
				this.updatePopUp(this.fastTrackContentPanel, this.fastTrackArrowPanel, this.fastTrackBody, this.fastTrackArrowBody);
			}
			// Both pairs are stepped every frame, so one panel keeps fading out while the other
			// fades in.
			this.updateTransitionState(this.communityContentPanel, this.communityArrowPanel, this._communityPopUpState);
			this.updateTransitionState(this.fastTrackContentPanel, this.fastTrackArrowPanel, this._fasttrackPopUpState);
		}

		private void updateTransitionState(UIPanel contentPanel, UIPanel arrowPanel, RobotShopPopUpView.PanelFade transitionState)
		{
			if (transitionState.isAnimating)
			{
				float alpha = contentPanel.alpha;
				// Alpha moves toward the target by at most 3 per second. At 60 fps each step is
				// 0.05, so a full fade takes about a third of a second.
				float newAlpha = Mathf.MoveTowards(alpha, transitionState.targetAlpha, Time.deltaTime * 3f);
				contentPanel.alpha = arrowPanel.alpha = newAlpha;
				// Animation stops once a step changes alpha by 0.01 or less, and alpha is then
				// snapped to the target; reaching the target gives a zero step, which also ends
				// it.
				transitionState.isAnimating = (0.01f < Mathf.Abs(newAlpha - alpha));
				if (!transitionState.isAnimating)
				{
					contentPanel.alpha = arrowPanel.alpha = transitionState.targetAlpha;
				}
			}
		}

		private void updatePopUp(UIPanel contentPanel, UIPanel arrowPanel, UISprite contentMask, UISprite arrowMask)
		{
			// Converts the mouse position to offsets from the screen centre and keeps the arrow
			// panel's z. Screen.width / 2 is integer division, so on a 1920-wide screen a mouse x
			// of 1000 gives 40.
			Vector3 fromCentre = new Vector3(Input.mousePosition.x - Screen.width / 2, Input.mousePosition.y - Screen.height / 2, arrowPanel.transform.localPosition.z);
			bool leftHalf = Input.mousePosition.x <= Screen.width / 2;
			bool lowerHalf = Input.mousePosition.y <= Screen.height / 2;
			Vector3 position = fromCentre;
			float height;
			// The arrow is shifted half its height up in the lower half and half its height down
			// in the upper half.
			if (lowerHalf)
			{
				height = arrowMask.height * 0.5f;
			}
			else
			{
				height = -arrowMask.height * 0.5f;
			}
			position.y += height;
			arrowPanel.transform.localPosition = position;
			// These are the four quadrant cases. In the lower half the arrow is turned 180 degrees
			// and content sits above the cursor by the sprite height plus panelOffsetAbove. In the
			// upper half content sits below by panelOffsetBelow. On the right half the x offset is
			// negated.
			if (leftHalf && lowerHalf)
			{
				arrowPanel.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
				contentPanel.transform.localPosition = fromCentre + new Vector3(this.panelOffsetAbove.x, contentMask.height + this.panelOffsetAbove.y, 0f);
			}
			if (!leftHalf && lowerHalf)
			{
				arrowPanel.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
				contentPanel.transform.localPosition = fromCentre + new Vector3(-this.panelOffsetAbove.x, contentMask.height + this.panelOffsetAbove.y, 0f);
			}
			if (leftHalf && !lowerHalf)
			{
				arrowPanel.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
				contentPanel.transform.localPosition = fromCentre + new Vector3(this.panelOffsetBelow.x, -this.panelOffsetBelow.y, 0f);
			}
			if (!leftHalf && !lowerHalf)
			{
				arrowPanel.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
				contentPanel.transform.localPosition = fromCentre + new Vector3(-this.panelOffsetBelow.x, -this.panelOffsetBelow.y, 0f);
			}
		}

		/// <summary>
		/// Holds one panel pair's target alpha and whether a fade is running; StartFade sets both.
		/// </summary>
		private sealed class PanelFade
		{
			public float targetAlpha;

			public bool isAnimating;

			public void StartFade(float alpha)
			{
				targetAlpha = alpha;
				isAnimating = true;
			}
		}

		private enum PopUpPanelKind
		{
			None = 0,
			FastTrack = 1,
			Community = 2
		}
	}
}
