using System;
using UnityEngine;

namespace Mothership
{
	/// <summary>
	/// Asks to confirm deleting a rental, showing when it ends.
	/// </summary>
	public class DeleteRentalDialog : MonoBehaviour
	{
		public UILabel rentEndDateLabel;

		public void Show(DateTime rentEndDate)
		{
			rentEndDateLabel.text = rentEndDate.ToString("u");
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
