using UnityEngine;

namespace Mothership
{
	/// <summary>
	/// Tells the player the credits do not cover the cost.
	/// </summary>
	public class NotEnoughMoneyDialog : MonoBehaviour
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
