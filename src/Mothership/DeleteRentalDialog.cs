using System;
using UnityEngine;

namespace Mothership
{
	/// <summary>
	/// Asks to confirm deleting a rental, showing when it ends or its name.
	/// </summary>
	public class DeleteRentalDialog : MonoBehaviour
	{
		public UILabel rentEndDateLabel;

		public UILabel rentalNameLabel;

		public void Show(DateTime rentEndDate)
		{
			rentEndDateLabel.text = rentEndDate.ToString("u");
			gameObject.SetActive(true);
		}

		public void Show(string robotName)
		{
			rentalNameLabel.text = robotName;
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
