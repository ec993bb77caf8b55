/*
 * Shows the detail panel for one robot-shop entry in one of two layouts: a fast-track layout
 * filled from a MachineSummary, or a community layout filled from a RentalSlotData. It also turns
 * button messages from the UI chain into close, buy or rent events. After injection it hands
 * itself to the three injected controllers, which then call ShowFastTrackRobot or
 * ShowCommunityRobot. The _isFastTrack flag those calls set decides whether a BeginBuyRobot click
 * raises the buy event or the rent event. The fast-track path also keeps the feature URL that a
 * SelectFeature click opens, and Hide clears it.
 */
using System;
using Svelto.IoC;
using Svelto.SignalChain;
using UnityEngine;

namespace Mothership
{
	public sealed class RobotShopModelView : MonoBehaviour, CollectorBase, IChainListener
	{
		public event Action OnCloseRequestedEvent;

		public event Action OnBuyRobotRequestedEvent;

		public event Action OnRentRobotRequestedEvent;

		public GameObject fastTrackPanel;

		public GameObject fastTrackTopLeftAnchor;

		public UILabel fastTrackRobotDescriptionA;

		public UILabel fastTrackRobotDescriptionB;

		public UILabel fastTrackRobotGC;

		public UIButton fastTrackBuyButton;

		public UILabel fastTrackBuyButtonLabel;

		public UISprite fastTrackSpriteGC;

		public UILabel fastTrackStarterPackLabel;

		public Collider fastTrackFeatureRosetteObj;

		public UILabel fastTrackFeatureRosetteLabel;

		public GameObject communityPanel;

		public UILabel communityDescription;

		public UILabel communityRP;

		public UIButton communityHireButton;

		public UIButton communityReHireButton;

		/// <summary>
		/// Buttons under the feature rosette, gathered once in Start; the array stays null until
		/// Start runs, which unselectRobotDescriptionLinks allows for.
		/// </summary>
		private UIButton[] _robotDescriptionLinkButtons;

		/// <summary>
		/// Taken from the fast-track robot's GetCreator() and opened by a SelectFeature click; Hide
		/// resets it to null.
		/// </summary>
		private string _featureURL;

		/// <summary>
		/// True after ShowFastTrackRobot and false after ShowCommunityRobot; decides which event a
		/// BeginBuyRobot click raises.
		/// </summary>
		private bool _isFastTrack;

		[Inject]
		internal RobotShopPresenter RobotShopService
		{
			private get;
			set;
		}

		[Inject]
		internal FeaturedRobotController GarageService
		{
			private get;
			set;
		}

		[Inject]
		internal RobotShopCommunityController ShowroomService
		{
			private get;
			set;
		}

		/// <summary>
		/// Runs once injection is done, so the three properties are set here; it registers this
		/// view with each controller so they can drive it.
		/// </summary>
		public void OnDependenciesInjected()
		{
			RobotShopService.SetModelView(this);
			GarageService.SetModelView(this);
			ShowroomService.BindModelView(this);
		}

		private void Start()
		{
			// Passing true includes buttons on inactive objects, so links hidden when Start runs
			// are still found.
			_robotDescriptionLinkButtons = fastTrackFeatureRosetteObj.GetComponentsInChildren<UIButton>(true);
		}

		public void Show()
		{
			base.gameObject.SetActive(true);
		}

		public void Hide()
		{
			_featureURL = null;
			base.gameObject.SetActive(false);
		}

		internal void ShowFastTrackRobot(MachineSummary fastTrackRobot)
		{
			_isFastTrack = true;
			fastTrackPanel.SetActive(true);
			fastTrackTopLeftAnchor.SetActive(true);
			communityPanel.SetActive(false);
			// A non-empty creator turns the buy button into a link: it broadcasts SelectFeature,
			// hides the price and its sprite, and uses the feature-URL label. Otherwise it
			// broadcasts BeginBuyRobot and shows GetRevision() as the price.
			if (!string.IsNullOrEmpty(fastTrackRobot.GetCreator()))
			{
				fastTrackBuyButton.gameObject.GetComponent<UIGenericButtonBroadcaster>().buttonType = ButtonType.SelectFeature;
				fastTrackRobotGC.text = string.Empty;
				fastTrackSpriteGC.enabled = false;
				fastTrackBuyButtonLabel.text = Singleton<ErrorMessageLocalizer>.GetInstance().GetBody(ServiceOperationCode.ROBOTSHOP_BUYROBOTBUTTON_FEATUREURL);
			}
			else
			{
				fastTrackBuyButton.gameObject.GetComponent<UIGenericButtonBroadcaster>().buttonType = ButtonType.BeginBuyRobot;
				fastTrackRobotGC.text = fastTrackRobot.GetRevision().ToString();
				fastTrackSpriteGC.enabled = true;
				fastTrackBuyButtonLabel.text = Singleton<ErrorMessageLocalizer>.GetInstance().GetBody(ServiceOperationCode.ROBOTSHOP_BUYROBOTBUTTON_BUY);
			}
			// Every '&' in these strings becomes a line break, so "Fast&Strong" is shown on two
			// lines.
			fastTrackRobotDescriptionA.text = fastTrackRobot.GetAuthor().Replace('&', '\n');
			fastTrackRobotDescriptionB.text = fastTrackRobot.GetDescription().Replace('&', '\n');
			fastTrackStarterPackLabel.text = fastTrackRobot.GetTags().Replace('&', '\n');
			// The rosette shows only when GetVersion() is non-empty, and its collider takes clicks
			// only when a creator is set.
			fastTrackFeatureRosetteObj.gameObject.SetActive(!string.IsNullOrEmpty(fastTrackRobot.GetVersion()));
			_featureURL = fastTrackRobot.GetCreator();
			fastTrackFeatureRosetteObj.enabled = !string.IsNullOrEmpty(fastTrackRobot.GetCreator());
			fastTrackFeatureRosetteLabel.gameObject.SetActive(true);
			fastTrackFeatureRosetteLabel.text = fastTrackRobot.GetVersion();
			// Clears any link button still highlighted from the previously shown robot.
			unselectRobotDescriptionLinks();
		}

		internal void ShowCommunityRobot(RentalSlotData communityRobot)
		{
			_isFastTrack = false;
			fastTrackPanel.SetActive(false);
			fastTrackTopLeftAnchor.SetActive(false);
			communityPanel.SetActive(true);
			communityDescription.text = communityRobot.GetDescription().Replace('&', '\n');
			communityRP.text = communityRobot.gwt().ToString();
			// When uae() is true only the re-hire button shows; otherwise the hire button shows,
			// and it is clickable only when uac() is true.
			if (communityRobot.uae())
			{
				communityHireButton.gameObject.SetActive(false);
				communityReHireButton.gameObject.SetActive(true);
			}
			else
			{
				communityHireButton.gameObject.SetActive(true);
				communityReHireButton.gameObject.SetActive(false);
				communityHireButton.isEnabled = communityRobot.uac();
			}
			unselectRobotDescriptionLinks();
		}

		/// <summary>
		/// Reacts only to ButtonType messages and ignores anything else; each event is raised only
		/// if it has subscribers.
		/// </summary>
		public void Listen<T>(T message)
		{
			if (!(message is ButtonType))
			{
				return;
			}
			ButtonType buttonType = (ButtonType)Convert.ToInt32(message);
			switch (buttonType)
			{
			case ButtonType.Close:
				if (this.OnCloseRequestedEvent != null)
				{
					this.OnCloseRequestedEvent();
				}
				break;
			case ButtonType.BeginBuyRobot:
				// The same BeginBuyRobot button means buy for a fast-track robot and rent for a
				// community robot.
				if (_isFastTrack)
				{
					if (this.OnBuyRobotRequestedEvent != null)
					{
						this.OnBuyRobotRequestedEvent();
					}
				}
				else if (this.OnRentRobotRequestedEvent != null)
				{
					this.OnRentRobotRequestedEvent();
				}
				break;
			case ButtonType.SelectFeature:
				Application.OpenURL(_featureURL);
				break;
			}
		}

		/// <summary>
		/// Sets every collected link button back to Normal, and does nothing if Start has not yet
		/// filled the array.
		/// </summary>
		private void unselectRobotDescriptionLinks()
		{
			if (_robotDescriptionLinkButtons != null)
			{
				for (int i = 0; i < _robotDescriptionLinkButtons.Length; i++)
				{
					_robotDescriptionLinkButtons[i].state = UIButtonColor.State.Normal;
				}
			}
		}
	}
}
