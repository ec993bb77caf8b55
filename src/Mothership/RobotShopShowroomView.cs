/*
 * Shows or hides the showroom by activating or deactivating its GameObject.
 */
using Svelto.IoC;
using UnityEngine;

namespace Mothership
{
	public class RobotShopShowroomView : MonoBehaviour
	{
		[Inject]
		internal RobotShopPresenter ShowroomService
		{
			private get;
			set;
		}

		public void Show()
		{
			base.gameObject.SetActive(true);
		}

		public void Hide()
		{
			base.gameObject.SetActive(false);
		}
	}
}
