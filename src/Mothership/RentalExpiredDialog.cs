/*
 * Shows a dialog whose renew and buy buttons are each enabled only when their own flag is set and
 * the deadline is still ahead of the current UTC time, then activates it; Hide deactivates it.
 */
using UnityEngine;
using System;

namespace Mothership {
public class RentalExpiredDialog : MonoBehaviour {
    public GameObject RenewBtn;
    public GameObject BuyBtn;
    public UILabel rentalNameLabel;
    public UILabel rentalDaysLabel;
    public UILabel renewalPriceLabel;

    public RentalExpiredDialog() {
    }

/// <summary>
/// DateTime comparison ignores Kind, so deadline is treated as UTC; a deadline at or before now
/// disables both buttons whatever the flags.
/// </summary>
public void Show(bool allowed, bool flag, DateTime deadline) {
        {
            // Every UIButton on the object gets the same state.
            UIButton[] components = RenewBtn.GetComponents<UIButton>();
            for (int i = 0; i < components.Length; i++) {
                UIButton button = components[i];
                button.isEnabled = (allowed && (deadline > DateTime.UtcNow));
            }
        }
        {
            UIButton[] buyComponents = BuyBtn.GetComponents<UIButton>();
            for (int i = 0; i < buyComponents.Length; i++) {
                UIButton buyButton = buyComponents[i];
                // Buy follows its own flag, the re-hire option, under the same deadline.
                buyButton.isEnabled = (flag && (deadline > DateTime.UtcNow));
            }
        }
        gameObject.SetActive(true);
    }

    public void Hide() {
        // Button states stay as set until the next Show.
        gameObject.SetActive(false);
    }
}}
