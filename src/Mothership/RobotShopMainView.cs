/*
 * Switches the robot shop screen between two child views, the showroom and one robot's model view.
 * Once injected it registers itself with RobotShopPresenter. Show always opens on the showroom.
 */
using Svelto.IoC;
using UnityEngine;

namespace Mothership
{
	/// <summary>
	/// The robot shop's screen: the showroom with its community list, or one robot's details.
	/// </summary>
	internal sealed class RobotShopMainView : MonoBehaviour, CollectorBase
	{
		public RobotShopShowroomView showroomView;

		public RobotShopModelView modelView;

		[Inject]
		internal RobotShopPresenter RobotShop
		{
			private get;
			set;
		}

		/// <summary>
		/// Reads only this object's own flag, so it can be true while a parent is hidden.
		/// </summary>
		public bool IsActive
		{
			get { return gameObject.activeSelf; }
		}

		public void OnDependenciesInjected()
		{
			RobotShop.SetMainView(this);
		}

		public void Show()
		{
			gameObject.SetActive(true);
			SwitchToShowroomView();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void SwitchToShowroomView()
		{
			modelView.Hide();
			showroomView.Show();
		}

		public void SwitchToModelView()
		{
			showroomView.Hide();
			modelView.Show();
		}
	}
}
