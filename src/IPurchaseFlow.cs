/*
 * Drives the purchase of an extra garage slot: a caller sets the price, CheckFunds waits for the
 * next wallet update and then shows a confirmation or a not-enough-money dialog, and
 * ConfirmPurchase sends the slot purchase request. The garage stays marked open while that request
 * runs and is closed again on success or error.
 */
using Mothership;
using System.Collections.Generic;
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed class IPurchaseFlow
{
    [Inject] internal GarageController GarageState { private get; set; }
    [Inject] internal IServiceRequestFactory ServiceRequests { private get; set; }
    [Inject] internal IWallet Wallet { private get; set; }

    public IPurchaseFlow(GarageView view, IContainer container)
    {
        this.view = view;
        this.view.SetPurchaseFlow(this);
        // Properties are injected only after the view already holds this object, so the view must
        // not reach the injected members before Inject returns.
        container.Inject(this);
    }

    uint GetPrice()
    {
        return price;
    }

    public void SetPrice(uint price)
    {
        this.price = price;
    }

    public void CheckFunds()
    {
        if (GarageState.IsReadyToShow() && !GarageState.IsOpen())
        {
            // The check runs on the next wallet change, not immediately; OnWalletChanged removes
            // itself so each CheckFunds call yields one dialog.
            Wallet.AddWalletChangedListener(OnWalletChanged);
        }
    }

    void OnWalletChanged(uint cubes, uint credits)
    {
        Wallet.RemoveWalletChangedListener(OnWalletChanged);

        // Only credits count: with price 500 and 499 credits the not-enough dialog shows, while
        // 500 credits is enough.
        if (credits >= GetPrice())
        {
            view.ShowConfirmationDialog(GetPrice());
        }
        else
        {
            view.ShowNotEnoughMoneyDialog();
        }
    }

    public void ConfirmPurchase()
    {
        if (!GarageState.IsOpen())
        {
            // Opening first makes IsOpen true, so further confirmations before the answer send no
            // second request.
            GarageState.Open();
            view.CloseConfirmationDialog();

            PurchaseGarageSlotRequest service = ServiceRequests.Create<PurchaseGarageSlotRequest>();
            service.SetAnswer(new ServiceAnswer<GarageSlotPurchaseResult>(OnSlotPurchased, (ServiceBehaviour behaviour) =>
            {
                ErrorWindow.ShowStandardErrorWindow(behaviour);
                GarageState.Close();
            }));
            service.Execute();
        }
    }

    public void CloseConfirmation()
    {
        view.CloseConfirmationDialog();
    }

    public void CloseNotEnoughMoney()
    {
        view.CloseNotEnoughMoneyDialog();
    }

    void OnSlotPurchased(GarageSlotPurchaseResult ret)
    {
        GarageState.Close();
        // The two entries of newBalance become the wallet's new balance in that order; the new
        // slot starts at tier 1 with no cubes.
        Wallet.SetBalance(new Balance(ret.newBalance[0], ret.newBalance[1]));

        GarageSlotDependency slot = new GarageSlotDependency(ret.slotId);
        slot.name = ret.slotName;
        slot.sunkCubes = new Dictionary<uint, uint>();
        slot.robotTier = 1u;
        slot.numberCubes = 0u;
        slot.canBeRewarded = true;
        GarageState.AddGarageSlot(slot);

        TutorialUi.TrackSlotPurchase(GetPrice());
    }

    GarageView view;
    uint price;
}
