/*
 * Runs robot shop transactions for purchases, rentals, renewals and rental deletion. BindView
 * wires the view's buttons. BeginTransaction stores the current transaction and waits for the next
 * wallet update. WalletChanged then picks a dialog by comparing the price with credits or cubes.
 * On confirm, OnConfirm sends the matching service request and raises the loading indicator. The
 * finish callbacks clear the busy flag, notify the registered listeners and end loading. Every
 * step reads the single transactionData field, so starting a new transaction changes what later
 * callbacks see.
 */
using Mothership;
using System;
using System.Runtime.CompilerServices;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed class RobotShopDataService
{
    [Inject] internal IWallet Wallet { private get; set; }
    [Inject] internal IServiceRequestFactory ServiceRequests { private get; set; }
    [Inject] internal BuildModePresenter Busy { private get; set; }
    [Inject] internal IGameObjectFactory GameObjects { private get; set; }
    [Inject] internal RobotShopLoadingPresenter Loading { private get; set; }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddPurchaseCompletedListener(Action<MachineSummary, RobotPurchaseResult> listener)
    {
        onPurchaseCompleted += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemovePurchaseCompletedListener(Action<MachineSummary, RobotPurchaseResult> listener)
    {
        onPurchaseCompleted -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddRentalCompletedListener(Action<RobotShopRobotData, RobotLevelInfo> listener)
    {
        onRentalCompleted += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveRentalCompletedListener(Action<RobotShopRobotData, RobotLevelInfo> listener)
    {
        onRentalCompleted -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddDeleteCompletedListener(Action listener)
    {
        onDeleteCompleted += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveDeleteCompletedListener(Action listener)
    {
        onDeleteCompleted -= listener;
    }

    /// <summary>
    /// This must run before any dialog is needed, because WalletChanged and the button handlers
    /// write to the stored view.
    /// </summary>
    public void BindView(RobotShopTransactionView view)
    {
        this.view = view;

        view.OnConfirmEvent += OnConfirm;
        view.OnCancelEvent += OnCancel;
        // Closing an expired-rental dialog is more than a dismiss: it starts a DeleteRental
        // transaction for the same robot, so the player is next asked to confirm removal.
        view.OnCloseEvent += () =>
        {
            this.view.CloseAllDialogs();

            if (transactionData.GetTransactionType() == RobotShopTransactionType.RentalExpired)
            {
                this.view.CloseAllDialogs();

                var data = new RobotRentTransaction(RobotShopTransactionType.DeleteRental, transactionData.GetRobot());
                BeginTransaction(data);
            }
        };
        view.OnRenewEvent += OnRenew;
        view.OnPurchaseEvent += OnPurchase;
    }

    /// <summary>
    /// Replaces any previous transaction, so answers that arrive later read whichever transaction
    /// is current. No dialog appears until the wallet next reports a change.
    /// </summary>
    public void BeginTransaction(RobotRentTransaction data)
    {
        transactionData = data;

        Wallet.AddWalletChangedListener(WalletChanged);
    }

    private void WalletChanged(uint cubesAmount, uint credits)
    {
        // Removing the listener first makes each BeginTransaction produce one dialog, even if the
        // wallet changes again.
        Wallet.RemoveWalletChangedListener(WalletChanged);

        switch (transactionData.GetTransactionType())
        {
            case RobotShopTransactionType.PurchaseCommunity:
            case RobotShopTransactionType.PurchaseFastTrack:
                // Fast-track purchases take the price from the machine's GetRevision value and
                // community purchases from the robot's price, both checked against credits. With
                // price 300 and 250 credits the not-enough dialog shows 300; an equal amount
                // counts as enough.
                uint price = transactionData.GetTransactionType() == RobotShopTransactionType.PurchaseFastTrack ? transactionData.GetMachine().GetRevision() : transactionData.GetRobot().GetPrice();
                bool notEnoughGC = price > credits;

                if (notEnoughGC)
                {
                    view.ShowNotEnoughMoneyDialog(price);
                }
                else
                {
                    view.ShowBuyConfirmationDialog(price);
                }
                break;

            case RobotShopTransactionType.Rent:
                // Rentals and renewals are checked against the cubes amount, not credits.
                bool notEnoughRP = transactionData.GetRobot().GetRentalPrice() > cubesAmount;

                if (notEnoughRP)
                {
                    view.ShowNotEnoughRPDialog(transactionData.GetRobot().GetRentalPrice());
                }
                else
                {
                    view.ShowRentConfirmationDialog(transactionData.GetRobot().GetRentalPrice());
                }
                break;

            case RobotShopTransactionType.Renew:
                bool notEnoughRPRenew = transactionData.GetRobot().GetRenewalPrice() > cubesAmount;
                if (notEnoughRPRenew)
                {
                    view.ShowNotEnoughRPDialog(transactionData.GetRobot().GetRenewalPrice());
                }
                else
                {
                    view.ShowRentRenewConfirmationDialog(transactionData.GetRobot().GetRenewalPrice());
                }
                break;

            case RobotShopTransactionType.RentalExpired:
                // Renew and buy are offered as far as the rental allows them, until its deadline.
                RentalGarageData expired = (RentalGarageData)transactionData.GetRobot();
                view.ShowRentalExpiredDialog(expired.gxd(), expired.gxf(), expired.gxb());
                view.ShowRentalExpiredDialog(transactionData.GetRobot().GetName(), transactionData.GetRobot().GetRentalDays(), transactionData.GetRobot().GetRenewalPrice());
                break;

            case RobotShopTransactionType.DeleteRental:
                // The cast requires the robot to be a RentalGarageData; any other type throws
                // InvalidCastException.
                RentalGarageData rental = (RentalGarageData)transactionData.GetRobot();
                view.ShowDeleteRentalDialog(rental.GetRobotName());
                break;
        }
    }

    /// <summary>
    /// Sends the request matching the current transaction type. RentalExpired has no case here, so
    /// confirming it only closes the dialogs.
    /// </summary>
    private void OnConfirm()
    {
        view.CloseAllDialogs();

        switch (transactionData.GetTransactionType())
        {
            case RobotShopTransactionType.PurchaseFastTrack:
                PurchaseRobotRequest service = ServiceRequests.Create<PurchaseRobotRequest, uint>(transactionData.GetMachine().GetUid());
                service.SetAnswer(new ServiceAnswer<RobotPurchaseResult>(OnPurchaseFinished, OnError));
                service.Execute();
                Loading.NotifyLoading();
                break;
            case RobotShopTransactionType.Rent:
            case RobotShopTransactionType.Renew:
            case RobotShopTransactionType.PurchaseCommunity:
                // Rent, Renew and community purchase share one request carrying the transaction
                // type and item id; the status in the answer decides whether it succeeded.
                TransactionRequestData data = new TransactionRequestData();
                data.SetType(transactionData.GetTransactionType());
                data.SetItemId(transactionData.GetRobot().GetItemId());
                ExecuteTransactionRequest service2 = ServiceRequests.Create<ExecuteTransactionRequest, TransactionRequestData>(data);
                service2.SetAnswer(new ServiceAnswer<RobotLevelInfo>(OnExecuteTransactionFinished, OnError));
                service2.Execute();
                Loading.NotifyLoading();
                break;
            case RobotShopTransactionType.DeleteRental:
                uint p = transactionData.GetRobot().GetItemId();
                ExpireRentalRequest service3 = ServiceRequests.Create<ExpireRentalRequest, uint>(p);
                service3.SetAnswer(new ServiceAnswer<uint>(OnEndTransactionFinished, OnError));
                service3.Execute();
                Loading.NotifyLoading();
                break;
        }
    }

    private void OnCancel()
    {
        view.CloseAllDialogs();
    }

    /// <summary>
    /// Renew and Purchase restart the flow with a new transaction for the same robot, so the funds
    /// check and its dialog run again for the new type.
    /// </summary>
    private void OnRenew()
    {
        view.CloseAllDialogs();

        var data = new RobotRentTransaction(RobotShopTransactionType.Renew, transactionData.GetRobot());
        BeginTransaction(data);
    }

    private void OnPurchase()
    {
        view.CloseAllDialogs();

        var data = new RobotRentTransaction(RobotShopTransactionType.PurchaseCommunity, transactionData.GetRobot());
        BeginTransaction(data);
    }

    /// <summary>
    /// Shared error handler for all three request kinds: it shows the standard error window and
    /// ends the loading state.
    /// </summary>
    private void OnError(ServiceBehaviour behaviour)
    {
        ErrorWindow.ShowStandardErrorWindow(behaviour);
        Loading.NotifyLoadingDone();
    }

    private void OnPurchaseFinished(RobotPurchaseResult result)
    {
        Busy.SetBusy(false);

        // The machine passed to listeners is read at answer time from the current transaction, not
        // from when the request was sent.
        if (onPurchaseCompleted != null)
        {
            onPurchaseCompleted(transactionData.GetMachine(), result);
        }

        Loading.NotifyLoadingDone();
    }

    private void OnExecuteTransactionFinished(RobotLevelInfo trans)
    {
        // A status of None means success; any other status is shown as an error, and the rental
        // listeners are not called.
        if (trans.GetStatus() == DupeCheckResult.None)
        {
            Busy.SetBusy(false);

            if (onRentalCompleted != null)
            {
                onRentalCompleted(transactionData.GetRobot(), trans);
            }
        }
        else
        {
            // These English texts remain only for statuses that have no case below; the known
            // statuses replace them with localized text.
            string errorSubject = "Robot Already Rented";
            string errorBody = "Robot rental period has expired, or was purchased by the player.";

            switch (trans.GetStatus())
            {
                case DupeCheckResult.OwnedDupe:
                    errorSubject = Singleton<ErrorMessageLocalizer>.GetInstance().GetTitle(ServiceOperationCode.ROBOT_ALREADY_RENTED);
                    errorBody = Singleton<ErrorMessageLocalizer>.GetInstance().GetBody(ServiceOperationCode.ROBOT_ALREADY_RENTED);
                    break;
                case DupeCheckResult.RentalDupe:
                    errorSubject = Singleton<ErrorMessageLocalizer>.GetInstance().GetTitle(ServiceOperationCode.ROBOT_NOT_RENTED);
                    errorBody = Singleton<ErrorMessageLocalizer>.GetInstance().GetBody(ServiceOperationCode.ROBOT_NOT_RENTED);
                    break;
                case DupeCheckResult.NotEnoughMoney:
                    // The result's own transaction type picks the currency message: a community
                    // purchase means not enough GC, and anything else means not enough RP.
                    if (trans.GetTransactionType() == RobotShopTransactionType.PurchaseCommunity)
                    {
                        errorSubject = Singleton<ErrorMessageLocalizer>.GetInstance().GetTitle(ServiceOperationCode.NOT_ENOUGH_GC);
                        errorBody = Singleton<ErrorMessageLocalizer>.GetInstance().GetBody(ServiceOperationCode.NOT_ENOUGH_GC);
                    }
                    else
                    {
                        errorSubject = Singleton<ErrorMessageLocalizer>.GetInstance().GetTitle(ServiceOperationCode.NOT_ENOUGH_RP);
                        errorBody = Singleton<ErrorMessageLocalizer>.GetInstance().GetBody(ServiceOperationCode.NOT_ENOUGH_RP);
                    }
                    break;
                case DupeCheckResult.UserLevelTooLow:
                    errorSubject = Singleton<ErrorMessageLocalizer>.GetInstance().GetTitle(ServiceOperationCode.LEVEL_TOO_LOW);
                    errorBody = Singleton<ErrorMessageLocalizer>.GetInstance().GetBody(ServiceOperationCode.LEVEL_TOO_LOW);
                    break;
            }

            ErrorWindow.ShowErrorWindow(new GenericErrorData(errorSubject, errorBody, "Ok", () => { }), true);
        }

        // Loading ends on both the success branch and the error branch.
        Loading.NotifyLoadingDone();
    }

    /// <summary>
    /// The returned item id is not used; listeners learn only that the delete finished.
    /// </summary>
    private void OnEndTransactionFinished(uint mothershipItemId)
    {
        Busy.SetBusy(false);

        if (onDeleteCompleted != null)
        {
            onDeleteCompleted();
        }

        Loading.NotifyLoadingDone();
    }

    private RobotRentTransaction transactionData;
    private RobotShopTransactionView view;

    private Action<MachineSummary, RobotPurchaseResult> onPurchaseCompleted;
    private Action<RobotShopRobotData, RobotLevelInfo> onRentalCompleted;
    private Action onDeleteCompleted;
}
