/*
 * Owns the robot-shop transaction dialogs and turns dialog button messages into events for
 * whatever drives the transaction flow. After injection it binds itself to the injected
 * RobotShopDataService. That service can then open a chosen dialog through the Show methods,
 * passing unsigned amounts, and close them all with CloseAllDialogs. Listen maps five ButtonType
 * values to five events and ignores every other message.
 */
using System;
using Svelto.IoC;
using Svelto.SignalChain;
using UnityEngine;

namespace Mothership
{
	public class RobotShopTransactionView : MonoBehaviour, CollectorBase, IChainListener
	{
		public ConfirmTransactionDialog transactionDialog;

		public ConfirmRentDialog rentTransactionDialog;

		public ConfirmRentDialog rentRenewTransactionDialog;

		public NotEnoughMoneyDialog notEnoughMoneyDialog;

		public NotEnoughRPDialog notEnoughRPDialog;

		public RentalExpiredDialog rentalExpiredDialog;

		public DeleteRentalDialog deleteRentalDialog;

		public event Action OnConfirmEvent;

		public event Action OnRenewEvent;

		public event Action OnPurchaseEvent;

		public event Action OnCancelEvent;

		public event Action OnCloseEvent;

		[Inject]
		internal RobotShopDataService TransactionController
		{
			private get;
			set;
		}

		[Inject]
		internal BuildModePresenter GuiNavigator
		{
			private get;
			set;
		}

		/// <summary>
		/// Runs after injection, so TransactionController is set; it gives the controller this view
		/// to call back.
		/// </summary>
		public void OnDependenciesInjected()
		{
			TransactionController.BindView(this);
		}

		public void ShowBuyConfirmationDialog(uint cost)
		{
			transactionDialog.Show(cost);
		}

		/// <summary>
		/// Rent and renew use the same ConfirmRentDialog type but separate instances.
		/// </summary>
		public void ShowRentConfirmationDialog(uint cost)
		{
			rentTransactionDialog.Show(cost);
		}

		public void ShowRentRenewConfirmationDialog(uint cost)
		{
			rentRenewTransactionDialog.Show(cost);
		}

		public void ShowNotEnoughMoneyDialog(uint cost)
		{
			notEnoughMoneyDialog.Show(cost);
		}

		public void ShowNotEnoughRPDialog(uint cost)
		{
			notEnoughRPDialog.Show(cost);
		}

		public void ShowRentalExpiredDialog(bool showRenewOption, bool showReHireOption, DateTime rentEndDate)
		{
			// Asks the build-mode presenter to show the Garage screen first, then opens the dialog
			// with the renew and re-hire options and the end date.
			GuiNavigator.HandleGuiInput(GuiScreens.Garage, GuiInputType.Show);
			rentalExpiredDialog.Show(showRenewOption, showReHireOption, rentEndDate);
		}

		/// <summary>
		/// Fills the open expired-rental dialog with the rental's name, the days left to renew or buy
		/// it and its renewal price.
		/// </summary>
		public void ShowRentalExpiredDialog(string robotName, uint rentalDays, uint renewalPrice)
		{
			rentalExpiredDialog.rentalNameLabel.text = robotName;
			rentalExpiredDialog.rentalDaysLabel.text = rentalDays.ToString();
			rentalExpiredDialog.renewalPriceLabel.text = renewalPrice.ToString();
		}

		public void ShowDeleteRentalDialog(DateTime rentEndDate)
		{
			deleteRentalDialog.Show(rentEndDate);
		}

		public void ShowDeleteRentalDialog(string robotName)
		{
			deleteRentalDialog.Show(robotName);
		}

		/// <summary>
		/// Hides all seven dialogs regardless of which one is open, so a caller can reset before
		/// showing another.
		/// </summary>
		public void CloseAllDialogs()
		{
			transactionDialog.Hide();
			rentTransactionDialog.Hide();
			rentRenewTransactionDialog.Hide();
			notEnoughMoneyDialog.Hide();
			notEnoughRPDialog.Hide();
			rentalExpiredDialog.Hide();
			deleteRentalDialog.Hide();
		}

		/// <summary>
		/// Handles only ButtonType messages; each event fires only if it has subscribers, and
		/// button types not listed here do nothing.
		/// </summary>
		public void Listen<T>(T message)
		{
			if (!(message is ButtonType))
			{
				return;
			}
			ButtonType buttonType = (ButtonType)Convert.ToInt32(message);
			switch (buttonType)
			{
			case ButtonType.Confirm:
				if (this.OnConfirmEvent != null)
				{
					this.OnConfirmEvent();
				}
				break;
			case ButtonType.Cancel:
				if (this.OnCancelEvent != null)
				{
					this.OnCancelEvent();
				}
				break;
			case ButtonType.Close:
				if (this.OnCloseEvent != null)
				{
					this.OnCloseEvent();
				}
				break;
			case ButtonType.BeginRenewRental:
				if (this.OnRenewEvent != null)
				{
					this.OnRenewEvent();
				}
				break;
			case ButtonType.BeginBuyCommunityItem:
				if (this.OnPurchaseEvent != null)
				{
					this.OnPurchaseEvent();
				}
				break;
			}
		}
	}
}
