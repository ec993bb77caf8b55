/*
 * Holds the display data for one tech-tree cube and shows one state prefab at a time, built
 * through the injected factory. The prefab shows whether the cube is locked, unlockable,
 * purchased, non-premium or level-locked. Each SetState call rebuilds the child only when the
 * state changes, destroying the previous child first. A premium window set by SetTimeAvailable is
 * counted down each frame into the state's countdown label. When the window runs out, a signal is
 * bubbled up to the parent TechTreeLayout.
 */
using UnityEngine;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.SignalChain;

namespace Mothership
{
	public sealed class TechTreeCubeButton : MonoBehaviour
	{
		public UnityEngine.GameObject unlockableState;

		public UnityEngine.GameObject lockedState;

		public UnityEngine.GameObject nonPremiumState;

		public UnityEngine.GameObject purchasedState;

		public UnityEngine.GameObject playerLevelLockedState;

		public Color highLightPremiumColour = new Color(0.03921f, 0.52157f, 0.93333f);

		private TechTreeCubeButton.CubeVisualState state;

		/// <summary>
		/// End of the premium window in Time.realtimeSinceStartup seconds; 0 means no countdown is
		/// running.
		/// </summary>
		private double timePremiumAvailableUntil;

		private TechTreeItemState createdState;

		private CubeTypeID _type;

		private string cubeNameText;

		private string cubeSpriteAtlasName;

		private string buttonLabel;

		private string techPointTier;

		private uint playerLevel;

		[Inject]
		internal IGameObjectFactory GameObjectFactory
		{
			private get;
			set;
		}

		public CubeTypeID type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public string cubeName
		{
			get
			{
				return cubeNameText;
			}
			set
			{
				cubeNameText = value;
			}
		}

		public string cubeSpriteName
		{
			get
			{
				return cubeSpriteAtlasName;
			}
			set
			{
				cubeSpriteAtlasName = value;
			}
		}

		/// <summary>
		/// True while the premium end time is still later than the real time since startup.
		/// </summary>
		public bool needsPremium
		{
			get
			{
				return timePremiumAvailableUntil > (double)Time.realtimeSinceStartup;
			}
		}

		public string buttonLabelText
		{
			get
			{
				return buttonLabel;
			}
			set
			{
				buttonLabel = value;
			}
		}

		public string techPointsTier
		{
			get
			{
				return techPointTier;
			}
			set
			{
				techPointTier = value;
			}
		}

		public uint playerLevelRequired
		{
			get
			{
				return playerLevel;
			}
			set
			{
				playerLevel = value;
			}
		}

		private void Update()
		{
			// Once the remaining time is zero or less, the window is cleared so this branch runs
			// only once, and the layout above is notified.
			if (timePremiumAvailableUntil > 0.0)
			{
				double num = timePremiumAvailableUntil - (double)Time.realtimeSinceStartup;
				updatePremiumCountdown(num);
				if (num <= 0.0)
				{
					timePremiumAvailableUntil = 0.0;
					BubbleSignal<TechTreeLayout> bubbleSignal = new BubbleSignal<TechTreeLayout>(base.transform);
					bubbleSignal.TargetedDispatch(this);
				}
			}
		}

		public void SetStateUnlockable()
		{
			if (state != TechTreeCubeButton.CubeVisualState.Unlockable)
			{
				// Only the unlockable state's broadcaster gets this transform as its listener, so
				// only that state's clicks are routed to this button.
				createAndAttachItemState(unlockableState);
				createdState.GetComponent<UIGenericButtonBroadcaster>().listener = base.transform;
				state = TechTreeCubeButton.CubeVisualState.Unlockable;
			}
		}

		public void SetStateLocked()
		{
			if (state != TechTreeCubeButton.CubeVisualState.Locked)
			{
				createAndAttachItemState(lockedState);
				state = TechTreeCubeButton.CubeVisualState.Locked;
			}
		}

		public void SetStateNonPremium()
		{
			if (state != TechTreeCubeButton.CubeVisualState.NonPremium)
			{
				createAndAttachItemState(nonPremiumState);
				state = TechTreeCubeButton.CubeVisualState.NonPremium;
			}
		}

		public void SetStateUnlocked()
		{
			if (state != TechTreeCubeButton.CubeVisualState.Unlocked)
			{
				createAndAttachItemState(purchasedState);
				state = TechTreeCubeButton.CubeVisualState.Unlocked;
			}
		}

		public void SetStatePlayerLevelLocked()
		{
			if (state != TechTreeCubeButton.CubeVisualState.PlayerLevelLocked)
			{
				createAndAttachItemState(playerLevelLockedState);
				state = TechTreeCubeButton.CubeVisualState.PlayerLevelLocked;
			}
		}

		/// <summary>
		/// The value is an absolute realtimeSinceStartup time, not a duration; the label is
		/// refreshed at once.
		/// </summary>
		public void SetTimeAvailable(float timeToSet)
		{
			timePremiumAvailableUntil = timeToSet;
			updatePremiumCountdown(timePremiumAvailableUntil - (double)Time.realtimeSinceStartup);
		}

		private void updatePremiumCountdown(double secondsInterval)
		{
			// Splits whole seconds into hours, minutes and seconds: 3725.8 truncates to 3725,
			// which gives 1 hour, 62 total minutes, 62 - 60 = 2 minutes, and 3725 - 3720 = 5
			// seconds.
			int hours = (int)secondsInterval / 3600;
			int totalMinutes = (int)secondsInterval / 60;
			int totalSeconds = (int)secondsInterval;
			int minutes = totalMinutes - hours * 60;
			int seconds = totalSeconds - totalMinutes * 60;
			// Writes the label only when the current state prefab has a countdown label.
			if (createdState != null && createdState.premiumCountdown != null)
			{
				createdState.premiumCountdown.text = hours.ToString(StringPool.GetString(-685582760)) + StringPool.GetString(-685616991) + minutes.ToString(StringPool.GetString(-685582760)) + StringPool.GetString(-685616991) + seconds.ToString(StringPool.GetString(-685582760));
			}
		}

		private void createAndAttachItemState(GameObject prefab)
		{
			// Destroys the old state object before building the new one, so at most one state
			// child is kept.
			if (createdState != null)
			{
				UnityEngine.Object.Destroy(createdState.gameObject);
			}
			createdState = GameObjectFactory.Build(prefab).GetComponent<TechTreeItemState>();
			// Parents the state with an identity local transform so the prefab sits exactly on the
			// button.
			createdState.transform.parent = base.transform;
			createdState.transform.localScale = Vector3.one;
			createdState.transform.localPosition = Vector3.zero;
			createdState.transform.localRotation = Quaternion.identity;
			// Links the state back to this button; the state's OnEnable reads the cube's name,
			// sprite and labels from it.
			createdState.techTreeItem = this;
			createdState.gameObject.SetActive(true);
		}

		private enum CubeVisualState
		{
			None = 0,
			Locked = 1,
			Unlockable = 2,
			NonPremium = 3,
			Unlocked = 4,
			PlayerLevelLocked = 5
		}
	}
}
