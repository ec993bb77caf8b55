using UnityEngine;

namespace Mothership
{
	/// <summary>
	/// Shows and hides the hangar prop that a screen stands on: the hangar itself, or the garage
	/// bay with its robot's name and bay number on the wall.
	/// </summary>
	internal class MothershipPropActivator : MonoBehaviour
	{
		public GameObject mothershipProp;
		public GameObject garageProp;
		public GameObject ownedBayProp;
		public GameObject rentalBayProp;
		public UILabel garageNameLabel;
		public UILabel bayNumberLabel;
		public GameObject robotShopProp;
		public UILabel robotShopNameLabel;
		public UILabel robotShopUserLabel;
		public int thumbnailSize = 128;

		public void SetGarageNameAndBay(string name, uint bay, bool isRental)
		{
			garageNameLabel.text = name;
			bayNumberLabel.text = bay.ToString();
		}

		public bool IsMothershipActive()
		{
			return mothershipProp.activeSelf;
		}

		public void SwitchCurrentGarageProp(bool isRental)
		{
			ownedBayProp.SetActive(!isRental);
			rentalBayProp.SetActive(isRental);
		}

		public void SwitchToGarageProp()
		{
			mothershipProp.SetActive(false);
			garageProp.SetActive(true);
		}

		public void OnLeaveGarageScreen(bool isRental)
		{
			garageProp.SetActive(false);
			mothershipProp.SetActive(true);
		}

		public void SwitchToRobotShopProp()
		{
			mothershipProp.SetActive(false);
			robotShopProp.SetActive(true);
		}

		public void OnLeaveRobotShopScreen(bool previewWasShowing)
		{
			robotShopProp.SetActive(false);
			mothershipProp.SetActive(true);
		}

		public void SetRobotName(string robotName, string gameUserName)
		{
			robotShopNameLabel.text = robotName;
			robotShopUserLabel.text = gameUserName;
		}

		/// <summary>
		/// Renders the robot on show into a square texture.
		/// </summary>
		public Texture2D CreateThumbnail()
		{
			return new Texture2D(thumbnailSize, thumbnailSize);
		}
	}
}
