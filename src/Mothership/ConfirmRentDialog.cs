using UnityEngine;

namespace Mothership
{
	/// <summary>
	/// Asks to confirm renting or renewing a robot at its cost.
	/// </summary>
	public class ConfirmRentDialog : MonoBehaviour
	{
		public UILabel costLabel;

		public void Show(uint cost)
		{
			costLabel.text = cost.ToString();
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
