/*
 * Shows and hides the tech tree and passes layout refreshes to a child TechTreeLayout. A refresh
 * requested while no child layout can be found is remembered and run on the next Show, which also
 * reports to the tutorial that the tree was shown.
 */
using UnityEngine;
using Svelto.IoC;

namespace Mothership
{
	public sealed class TechTree : MonoBehaviour
	{
		private bool isShown;

		private bool pendingTechTreeUpdate;

		[Inject]
		internal TechTreePresenter TechTreeController
		{
			private get;
			set;
		}

		private void Start()
		{
			// Registers with the presenter before hiding, so the tree starts hidden but the
			// presenter can still reach it.
			TechTreeController.techTree = this;
			Hide();
		}

		public void Show()
		{
			isShown = true;
			base.gameObject.SetActive(true);
			TechTreeLayout layout = base.gameObject.GetComponentInChildren<TechTreeLayout>();
			if (layout != null)
			{
				layout.ShowTechTree();
				if (pendingTechTreeUpdate)
				{
					layout.RefreshLayout();
					pendingTechTreeUpdate = false;
				}
			}
			TutorialUi.TrackTechTreeShown();
		}

		public void Hide()
		{
			isShown = false;
			base.gameObject.SetActive(false);
		}

		public bool IsActive()
		{
			return isShown;
		}

		internal void RefreshLayout()
		{
			// GetComponentInChildren skips inactive objects, so while the tree is hidden this
			// finds nothing and the refresh is deferred.
			TechTreeLayout layout = base.gameObject.GetComponentInChildren<TechTreeLayout>();
			if (layout != null)
			{
				layout.RefreshLayout();
			}
			else
			{
				pendingTechTreeUpdate = true;
			}
		}
	}
}
