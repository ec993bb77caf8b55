using Svelto.SignalChain;
using UnityEngine;

namespace Mothership
{
	/// <summary>
	/// The garage's robot name input as the player uses it: a name sent to it is typed into the
	/// focused input and submitted to the view, unless the input is disabled.
	/// </summary>
	public class RobotNameInput : MonoBehaviour, IChainListener
	{
		internal GarageView view;

		public void Listen<T>(T message)
		{
			if (message is string)
			{
				UIInput input = GetComponent<UIInput>();
				input.isSelected = true;
				if (input.enabled)
				{
					input.value = (string)(object)message;
					view.OnRobotNameChange();
				}
				else
				{
					input.isSelected = false;
				}
			}
		}
	}
}
