/*
 * Builds and drives the garage screen, where the player sees a horizontal strip of owned robot
 * bays, a button to buy a new bay, rented bays and an offer to rent another robot, plus a header
 * for the selected bay. A controller and service interfaces are injected, and the controller
 * rebuilds the strip through BuildSlots and then switches the header between owned and rented
 * data. Button clicks arrive through Listen and are forwarded to the controller, the purchase flow
 * or the slot commands. A single repeating task shows the rental countdown, running only while a
 * rental is displayed and the view is active.
 */
namespace Mothership
{
    using Svelto.IoC;
    using Svelto.SignalChain;
    using Svelto.Tasks;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Owned bays, rentals and the buy buttons are cloned from the template objects below at
    /// runtime. Each built object is kept in slots in strip order, and that list index is what slot
    /// buttons send back to Listen.
    /// </summary>
    public sealed class GarageView : MonoBehaviour, CollectorBase, IChainListener
    {
        public GameObject garageSlotObject;
        public GameObject rentalSlotObject;
        public GameObject buyRentalSlotObject;
        public GameObject buyNewGarageSlotObject;
        public GameObject garageSlotRoot;
        public GameObject dismantleBtn;
        public GameObject renewRobotBtn;
        public GameObject buyRobotBtn;
        public GameObject deleteRentalBtn;
        public UIPanel confirmDialog;
        public UIPanel notEnoughMoneyDialog;
        public UILabel garageSlotCostLabel;
        public UILabel currentGarageNameLabel;
        public UILabel currentRobotRatingLabel;
        public UILabel currentNumberCubesLabel;
        public UILabel bayNumberLabel;
        public UIInput robotNameInput;
        /// <summary>
        /// Its value is saved before a rebuild and restored afterwards, so the scroll position
        /// survives a change in the panel's width.
        /// </summary>
        public UISlider _slider;
        public UISliderPanelMover _sliderPanel;
        private uint ownedSlotCount;
        /// <summary>
        /// Order after BuildSlots: owned bays at 0..ownedSlotCount-1, the new-bay button at
        /// ownedSlotCount, then one entry per rental, and last the rent-a-robot offer.
        /// </summary>
        private List<GameObject> slots = new List<GameObject>();
        private uint rentalSlotCount;
        /// <summary>
        /// Horizontal step between neighbouring slots, in the parent's local units (144).
        /// </summary>
        private uint slotSpacing = 0x90;
        private string numberFormat = StringPool.GetString(-685615363);
        private Vector3 firstSlotPosition = Vector3.zero;
        private UIToggleLabelGroup toggleGroup;
        private GameObject slotToSelect;
        private bool selectPending;
        private DateTime rentalExpiry;
        /// <summary>
        /// Stays -1 until the first BuildSlots, so UpdateRentalSlot needs a built strip.
        /// </summary>
        private int buyRentalSlotIndex = -1;
        private bool isActive;
        private TaskRoutine countdownTask;
        /// <summary>
        /// Last colour applied to the countdown label, so the colour is set only when the band
        /// changes rather than on every tick.
        /// </summary>
        private CountdownState countdownState;
        private bool isRentalShown;
        private NewGarageButton newGarageButton;
        /// <summary>
        /// Defaults used until tier data arrives. megaMinRanking starts equal to regularMaxRanking,
        /// and the load callback keeps them equal, so mega rankings begin where regular ones end.
        /// </summary>
        private float regularMaxRanking = 300000f;
        private float megaMinRanking = 300000f;
        private float megaMaxRanking = 2235000f;
        /// <summary>
        /// One-based tier numbers. The tier-data callback subtracts one to index the rankings list.
        /// </summary>
        public int maxRegularTier = 10;
        public int maxMegaTier = 12;
        private GarageController garageController;
        private IGarageDataStore dataStore;
        private IThumbnailLoader thumbnailLoader;
        private IInteractionBlocker interactionBlocker;
        private ITierData tierData;
        private IPurchaseFlow purchaseFlow;
        private IGarageSlotCommands slotCommands;
        public string thumbnailTierText = StringPool.GetString(-685581211);

        /// <summary>
        /// Each injected dependency has a private getter, so only this class reads it, while the
        /// injector assigns it through the setter.
        /// </summary>
        [Inject]
        internal GarageController GarageController
        {
            private get
            {
                return this.garageController;
            }
            set
            {
                this.garageController = value;
            }
        }

        [Inject]
        internal IGarageDataStore DataStore
        {
            private get
            {
                return this.dataStore;
            }
            set
            {
                this.dataStore = value;
            }
        }

        [Inject]
        internal IThumbnailLoader ThumbnailLoader
        {
            private get
            {
                return this.thumbnailLoader;
            }
            set
            {
                this.thumbnailLoader = value;
            }
        }

        [Inject]
        internal IInteractionBlocker InteractionBlocker
        {
            private get
            {
                return this.interactionBlocker;
            }
            set
            {
                this.interactionBlocker = value;
            }
        }

        [Inject]
        internal ITierData TierData
        {
            private get
            {
                return this.tierData;
            }
            set
            {
                this.tierData = value;
            }
        }

        /// <summary>
        /// Listen and OnRobotNameChange call through this without a null check, so it must be
        /// assigned before those messages arrive. The same holds for SetSlotCommands.
        /// </summary>
        internal void SetPurchaseFlow(IPurchaseFlow flow)
        {
            this.purchaseFlow = flow;
        }

        private IPurchaseFlow GetPurchaseFlow()
        {
            return this.purchaseFlow;
        }

        internal void SetSlotCommands(IGarageSlotCommands commands)
        {
            this.slotCommands = commands;
        }

        private IGarageSlotCommands GetSlotCommands()
        {
            return this.slotCommands;
        }

        /// <summary>
        /// Runs after injection and before Start, which matters because Start calls Hide, and Hide
        /// pauses the countdown task created here. The task is started at once, and Hide then
        /// pauses it until a rental is shown.
        /// </summary>
        public void OnDependenciesInjected()
        {
            this.GarageController.SetGarageView(this);
            this.robotNameInput.GetComponent<UIEventListener>().onSelect = new UIEventListener.BoolDelegate(this.GarageController.SetNameInputFocus);
            this.countdownTask = TaskRunner.Instance.CreateTask(this.CountdownRoutine());
            this.countdownTask.Start();
            // Ranking limits come from the loaded tier list. With 12 rankings and the default
            // tiers 10 and 12, the indices are 9 and 11. With 5 rankings, both indices clamp to 4.
            this.TierData.RegisterOnTierDataLoaded(delegate (List<float> rankings, List<uint> firstList, List<uint> secondList, List<string> names) {
                int index = Mathf.Clamp(this.maxRegularTier - 1, 0, rankings.Count - 1);
                int megaIndex = Mathf.Clamp(this.maxMegaTier - 1, 0, rankings.Count - 1);
                this.regularMaxRanking = this.megaMinRanking = rankings[index];
                this.megaMaxRanking = rankings[megaIndex];
            });
        }

        /// <summary>
        /// Stops the endless countdown loop and clears the controller's reference, so the
        /// controller stops calling into a destroyed view.
        /// </summary>
        private void OnDestroy()
        {
            this.countdownTask.Stop();
            this.GarageController.SetGarageView(null);
        }

        /// <summary>
        /// The template is deactivated so only its clones appear. Its local position becomes the x
        /// origin for the whole strip.
        /// </summary>
        private void Start()
        {
            this.garageSlotObject.SetActive(false);
            this.Hide();
            this.firstSlotPosition = this.garageSlotObject.transform.localPosition;
            this.toggleGroup = base.GetComponent<UIToggleLabelGroup>();
        }

        /// <summary>
        /// Two kinds of message arrive: ButtonType values from the screen's buttons, and uint
        /// indices into slots from slot buttons. ButtonType values not handled below are ignored.
        /// </summary>
        public void Listen<T>(T message)
        {
            if (message is ButtonType)
            {
                ButtonType type = (ButtonType) (object) message;
                switch (type)
                {
                    case ButtonType.Purchase:
                        this.GetPurchaseFlow().CheckFunds();
                        return;

                    case ButtonType.Confirm:
                        this.GetPurchaseFlow().ConfirmPurchase();
                        return;

                    // One Cancel button serves both dialogs, so both are closed whichever one is
                    // open.
                    case ButtonType.Cancel:
                        this.GetPurchaseFlow().CloseConfirmation();
                        this.GetPurchaseFlow().CloseNotEnoughMoney();
                        return;

                    case ButtonType.SelectRobot:
                        this.GarageController.SaveCubesAndClose();
                        return;

                    case ButtonType.BeginRenewRental:
                        this.GarageController.RenewRental();
                        return;

                    case ButtonType.BeginBuyCommunityItem:
                        this.GarageController.PurchaseCommunitySlot();
                        return;

                    case ButtonType.DeleteRentalItem:
                        this.GarageController.DeleteRental();
                        return;

                    case ButtonType.PreviewRobot:
                        this.GarageController.OpenRobotShop();
                        return;
                }
            }
            else if (message is uint)
            {
                // For owned bays the sent value is the slot id, which equals the list index
                // because owned bays are added first. For rentals it is the list index set in
                // BuildSlots. The new-bay and offer objects are skipped because they have no
                // GarageSlot.
                uint slotIndex = (uint) (object) message;
                GameObject slotObject = this.slots[(int) slotIndex];
                GarageSlot component = slotObject.GetComponent<GarageSlot>();
                if (component != null)
                {
                    this.GetSlotCommands().PickSlot(component.slotId, component.isOwned);
                }
            }
        }

        /// <summary>
        /// The loop stops one short of the end, so the rent-a-robot offer, added last, keeps the
        /// visibility set by UpdateRentalSlot.
        /// </summary>
        public void ShowSlots()
        {
            for (int i = 0; i < (this.slots.Count - 1); i++)
            {
                this.slots[i].SetActive(true);
            }
        }

        /// <summary>
        /// The countdown is not resumed here. It restarts only when ShowRentalGarage runs while the
        /// view is active.
        /// </summary>
        public void Show()
        {
            this.isActive = true;
            base.gameObject.SetActive(true);
            this.confirmDialog.gameObject.SetActive(false);
            this.notEnoughMoneyDialog.gameObject.SetActive(false);
            this.ShowSlots();
        }

        public void Hide()
        {
            this.countdownTask.Pause();
            this.isActive = false;
            base.gameObject.SetActive(false);
        }

        public bool IsActive()
        {
            return this.isActive;
        }

        /// <summary>
        /// Rebuilds the whole strip from scratch and then fills the header for the selected bay.
        /// Any exception, including a missing rental key, is logged rather than rethrown, which can
        /// leave a partly built strip. Layout example with 2 owned bays and 1 rental, starting at
        /// x0: bays at x0 and x0+144, new-bay button at x0+288, rental at x0+432, offer at x0+576,
        /// and panel width x0+576.
        /// </summary>
        internal void BuildSlots(List<GarageSlotDependency> ownedSlots, Dictionary<uint, RentalGarageData> rentals, uint selectedSlot, uint selectedRentalId, bool rentalSelected, uint newSlotPrice)
        {
            try
            {
                // Unity overloads == on destroyed objects, so this catches a view that was
                // destroyed before the controller's call arrived.
                if ((this == null) || (base.gameObject == null))
                {
                    ErrorLogger.LogWarning(StringPool.GetString(-685581231), StringPool.GetString(-685581231), null, null);
                }
                else
                {
                    this.ClearSlots();
                    this.ownedSlotCount = (uint) ownedSlots.Count;
                    this.rentalSlotCount = (uint) rentals.Count;
                    int selectedIndex = (int) selectedSlot;
                    float sliderValue = this._slider.value;
                    Vector3 localPosition = this.firstSlotPosition;
                    // Toggle buttons are indexed without the new-bay button: owned bays first,
                    // then rentals from ownedSlotCount on. A rental's toggle index is therefore
                    // one less than its index in slots.
                    this.toggleGroup.buttonGOs = new UIButton[this.ownedSlotCount + this.rentalSlotCount];
                    this.slotToSelect = null;
                    for (uint slotId = 0; slotId < this.ownedSlotCount; slotId++)
                    {
                        int index = (int) slotId;
                        GameObject slotObject = UnityEngine.Object.Instantiate(this.garageSlotObject);
                        slotObject.transform.parent = this.garageSlotObject.transform.parent;
                        GarageSlot component = slotObject.GetComponent<GarageSlot>();
                        slotObject.transform.localPosition = localPosition;
                        slotObject.transform.localScale = Vector3.one;
                        this.slots.Add(slotObject);
                        component.slotId = slotId;
                        component.isOwned = true;
                        component.buttonBroadcaster.sendValue = slotId;
                        // Bay labels are one-based, so slot id 0 shows as bay 1.
                        component.bigLabel.text = (slotId + 1).ToString(this.numberFormat);
                        component.smallLabel.text = (slotId + 1).ToString(this.numberFormat);
                        component.bigLabelTitle.text = (slotId + 1).ToString(this.numberFormat);
                        component.smallLabelTitle.text = (slotId + 1).ToString(this.numberFormat);
                        component.robotNameLabel.text = ownedSlots[index].name;
                        component.bigx2Label.enabled = ownedSlots[index].canBeRewarded;
                        component.smallx2Label.enabled = ownedSlots[index].canBeRewarded;
                        string rankingText = this.GetRankingText(ownedSlots[index]);
                        component.robotRankingLabel.text = rankingText;
                        component.robotRankingRolloverLabel.text = rankingText;
                        localPosition.x += this.slotSpacing;
                        UIToggleButtonBroadcaster broadcaster = MachineRootFinder.FindInChildren<UIToggleButtonBroadcaster>(slotObject);
                        if (broadcaster != null)
                        {
                            UIButton[] buttons = MachineRootFinder.FindAllInChildren<UIButton>(broadcaster.gameObject);
                            foreach (UIButton button in buttons)
                            {
                                // Only the button whose tween target is the broadcaster's toggle
                                // object joins the toggle group. That target is also what
                                // LateUpdate selects.
                                if (broadcaster.toggleObject == button.tweenTarget.gameObject)
                                {
                                    this.toggleGroup.buttonGOs[slotId] = button;
                                    if (selectedIndex == slotId)
                                    {
                                        this.slotToSelect = button.tweenTarget.gameObject;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // Selection is deferred to LateUpdate. If no toggle button matched the
                    // selected index, slotToSelect stays null and nothing gets selected.
                    this.selectPending = true;
                    GameObject newSlotObject = UnityEngine.Object.Instantiate(this.buyNewGarageSlotObject);
                    newSlotObject.transform.parent = this.buyNewGarageSlotObject.transform.parent;
                    this.newGarageButton = newSlotObject.GetComponent<NewGarageButton>();
                    this.SetNewGarageSlotPrice(newSlotPrice);
                    newSlotObject.transform.localPosition = localPosition;
                    newSlotObject.transform.localScale = Vector3.one;
                    this.slots.Add(newSlotObject);
                    localPosition.x += this.slotSpacing;
                    int rentalNumber = 0;
                    foreach (KeyValuePair<uint, RentalGarageData> pair in rentals)
                    {
                        // The index is taken before the counter is incremented, so the first
                        // rental uses toggle index ownedSlotCount but shows the label 1.
                        int buttonIndex = ((int) this.ownedSlotCount) + rentalNumber;
                        rentalNumber++;
                        GameObject rentalObject = UnityEngine.Object.Instantiate(this.rentalSlotObject);
                        rentalObject.transform.parent = this.garageSlotObject.transform.parent;
                        GarageSlot rentalSlot = rentalObject.GetComponent<GarageSlot>();
                        rentalObject.transform.localPosition = localPosition;
                        rentalObject.transform.localScale = Vector3.one;
                        this.slots.Add(rentalObject);
                        rentalSlot.slotId = pair.Key;
                        rentalSlot.isOwned = false;
                        rentalSlot.buttonBroadcaster.sendValue = (uint) (this.slots.Count - 1);
                        rentalSlot.bigLabel.text = rentalNumber.ToString(this.numberFormat);
                        rentalSlot.smallLabel.text = rentalNumber.ToString(this.numberFormat);
                        rentalSlot.bigLabelTitle.text = rentalNumber.ToString(this.numberFormat);
                        rentalSlot.smallLabelTitle.text = rentalNumber.ToString(this.numberFormat);
                        rentalSlot.robotNameLabel.text = pair.Value.GetDisplayName();
                        // The rental's thumbnail loads asynchronously and is applied by the
                        // callback when the texture arrives.
                        rentalSlot.robotRatingLabel.text = this.thumbnailTierText + RobotDataRules.GetTierText(pair.Value.GetTier());
                        rentalSlot.bigx2Label.enabled = false;
                        rentalSlot.smallx2Label.enabled = false;
                        this.ThumbnailLoader.LoadThumbnail(pair.Value.GetThumbnailKey(), new Action<Texture2D>(rentalSlot.ShowThumbnail));
                        localPosition.x += this.slotSpacing;
                        UIToggleButtonBroadcaster rentalBroadcaster = MachineRootFinder.FindInChildren<UIToggleButtonBroadcaster>(rentalObject);
                        if (rentalBroadcaster != null)
                        {
                            UIButton[] rentalButtons = MachineRootFinder.FindAllInChildren<UIButton>(rentalBroadcaster.gameObject);
                            foreach (UIButton rentalButton in rentalButtons)
                            {
                                if (rentalBroadcaster.toggleObject == rentalButton.tweenTarget.gameObject)
                                {
                                    this.toggleGroup.buttonGOs[buttonIndex] = rentalButton;
                                    if (selectedIndex == buttonIndex)
                                    {
                                        this.slotToSelect = rentalButton.tweenTarget.gameObject;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    GameObject buyRentalObject = UnityEngine.Object.Instantiate(this.buyRentalSlotObject);
                    // The offer starts hidden and is shown only by UpdateRentalSlot when an offer
                    // has a name.
                    buyRentalObject.SetActive(false);
                    buyRentalObject.transform.parent = this.buyRentalSlotObject.transform.parent;
                    buyRentalObject.transform.localPosition = localPosition;
                    buyRentalObject.transform.localScale = Vector3.one;
                    // Recorded before Add, so it is the offer's index in slots.
                    this.buyRentalSlotIndex = this.slots.Count;
                    this.slots.Add(buyRentalObject);
                    this._sliderPanel.panelSize.x = localPosition.x;
                    this._slider.value = sliderValue;
                    // An out-of-range owned index falls back to bay 0 and logs an exception. This
                    // check also runs when a rental is selected, but then selectedSlot is not used
                    // afterwards.
                    if (selectedSlot >= this.ownedSlotCount)
                    {
                        selectedSlot = 0;
                        Debug.LogException(new Exception(StringPool.GetString(-685580904)));
                    }
                    if (rentalSelected)
                    {
                        this.ShowRentalGarage(selectedRentalId, rentals[selectedRentalId]);
                    }
                    else
                    {
                        this.SetCurrentGarageData(selectedSlot, ownedSlots[(int) selectedSlot]);
                    }
                }
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// Fills the rent-a-robot offer. An empty display name hides it, and otherwise every price
        /// label gets the same value.
        /// </summary>
        internal void UpdateRentalSlot(RentalSlotData rentalSlotData)
        {
            GameObject slotObject = this.slots[this.buyRentalSlotIndex];
            if (rentalSlotData.GetDisplayName().Length > 0)
            {
                slotObject.SetActive(true);
                RandomRentalSlot component = slotObject.GetComponent<RandomRentalSlot>();
                if (component != null)
                {
                    for (int i = 0; i < component.rentalPriceLabels.Length; i++)
                    {
                        component.rentalPriceLabels[i].text = rentalSlotData.gwt().ToString();
                    }
                    component.nameLabel.text = rentalSlotData.GetDisplayName();
                    component.id = rentalSlotData.GetRobotId();
                    this.ThumbnailLoader.LoadThumbnail(rentalSlotData.GetThumbnailKey(), new Action<Texture2D>(component.ShowThumbnail));
                }
            }
            else
            {
                slotObject.SetActive(false);
            }
        }

        /// <summary>
        /// Applies a pending toggle selection once per request. The slider refresh runs one frame
        /// later through SliderUpdateRoutine, after the selection change has taken effect.
        /// </summary>
        private void LateUpdate()
        {
            if (this.selectPending && (this.slotToSelect != null))
            {
                this.selectPending = false;
                this.toggleGroup.SelectedButton(this.slotToSelect);
                TaskRunner.Instance.Run(this.SliderUpdateRoutine());
            }
        }

        private IEnumerator SliderUpdateRoutine()
        {
            yield return null;
            this._slider.ForceUpdate();
        }

        /// <summary>
        /// Ticks once per second for the object's lifetime, and is paused and resumed from outside.
        /// Colour bands: over a day left is white, 5 hours is amber, 30 minutes is red. Days are
        /// shown only when there is at least one whole day left.
        /// </summary>
        private IEnumerable CountdownRoutine()
        {
            while (true)
            {
                // Once the controller reports the expired state, the label stops updating, which
                // leaves the last text and colour in place.
                if (this.isRentalShown && !this.GarageController.IsRentalExpiredState())
                {
                    string countdownText = string.Empty;
                    CountdownState state = CountdownState.WHITE;
                    if (this.GarageController.IsRentalExpiredNow())
                    {
                        countdownText = StringPool.GetString(-685581283);
                        state = CountdownState.RED;
                        // The controller handles expiry on this tick, so later ticks see the
                        // expired state and skip the update.
                        this.GarageController.HandleRentalExpired();
                    }
                    else
                    {
                        TimeSpan remaining = this.rentalExpiry - DateTime.UtcNow;
                        if (remaining.Days > 0)
                        {
                            countdownText = countdownText + string.Format(StringPool.GetString(-685581300), remaining.Days);
                        }
                        countdownText = countdownText + string.Format(StringPool.GetString(-685581190), remaining.Hours, remaining.Minutes, remaining.Seconds);
                        state = CountdownState.WHITE;
                        if (remaining.TotalDays < 1.0)
                        {
                            state = (remaining.TotalHours < 1.0) ? CountdownState.RED : CountdownState.AMBER;
                        }
                    }
                    this.currentNumberCubesLabel.text = countdownText;
                    if (state != this.countdownState)
                    {
                        this.countdownState = state;
                        switch (this.countdownState)
                        {
                            case CountdownState.WHITE:
                                this.currentNumberCubesLabel.color = Color.white;
                                break;

                            case CountdownState.AMBER:
                                this.currentNumberCubesLabel.color = new Color(0.9765f, 0.5137f, 0.0902f);
                                break;

                            case CountdownState.RED:
                                this.currentNumberCubesLabel.color = new Color(0.6314f, 0f, 0f);
                                break;
                        }
                    }
                }
                yield return new WaitForSeconds(1f);
            }
        }

        /// <summary>
        /// Does nothing before the first BuildSlots, when there is no new-bay button yet.
        /// </summary>
        public void SetNewGarageSlotPrice(uint price)
        {
            if (this.newGarageButton != null)
            {
                foreach (UILabel label in this.newGarageButton.newGaragePriceLabel)
                {
                    label.text = price.ToString();
                }
            }
        }

        /// <summary>
        /// Switches the header to an owned bay. The countdown is paused and its colour and state
        /// are reset to white, so a later rental display starts from a known state and recolours
        /// when needed. The bay's own strip labels are refreshed too, and only the dismantle button
        /// is shown.
        /// </summary>
        public void SetCurrentGarageData(uint slotIndex, GarageSlotDependency slotData)
        {
            this.isRentalShown = false;
            this.countdownTask.Pause();
            this.currentNumberCubesLabel.color = Color.white;
            this.countdownState = CountdownState.WHITE;
            string name = slotData.name;
            string tierText = RobotDataRules.GetTierText(slotData.robotTier);
            string cubesText = slotData.numberCubes.ToString();
            this.currentGarageNameLabel.text = name;
            this.currentRobotRatingLabel.text = tierText;
            this.currentNumberCubesLabel.text = cubesText;
            // slotIndex must be an owned bay, whose list index equals its slot id.
            GarageSlot component = this.slots[(int) slotIndex].GetComponent<GarageSlot>();
            component.robotNameLabel.text = name;
            component.robotRatingLabel.text = this.thumbnailTierText + tierText;
            component.bigx2Label.enabled = slotData.canBeRewarded;
            component.smallx2Label.enabled = slotData.canBeRewarded;
            this.bayNumberLabel.text = (slotIndex + 1).ToString(StringPool.GetString(-685615363));
            string rankingText = this.GetRankingText(slotData);
            component.robotRankingLabel.text = rankingText;
            component.robotRankingRolloverLabel.text = rankingText;
            this.dismantleBtn.SetActive(true);
            this.renewRobotBtn.SetActive(false);
            this.buyRobotBtn.SetActive(false);
            this.deleteRentalBtn.SetActive(false);
            this.InteractionBlocker.SetRobotEditable(true);
        }

        /// <summary>
        /// Switches the header to a rental. The countdown resumes only while the view is active,
        /// because Show does not resume it. Renew and buy are each enabled when the rental's own
        /// flag holds and its date value is still after the current UTC time. Robot editing is
        /// blocked.
        /// </summary>
        internal void ShowRentalGarage(uint rentalId, RentalGarageData rental)
        {
            string name = rental.GetDisplayName();
            string tierText = RobotDataRules.GetTierText(rental.GetTier());
            this.currentGarageNameLabel.text = name;
            this.currentRobotRatingLabel.text = tierText;
            this.bayNumberLabel.text = rental.GetBayNumber().ToString(StringPool.GetString(-685615363));
            this.rentalExpiry = rental.oal();
            this.isRentalShown = true;
            if (this.isActive)
            {
                this.countdownTask.Resume();
            }
            this.dismantleBtn.SetActive(false);
            this.renewRobotBtn.SetActive(true);
            this.buyRobotBtn.SetActive(true);
            this.deleteRentalBtn.SetActive(true);
            foreach (UIButton button in this.renewRobotBtn.GetComponents<UIButton>())
            {
                button.isEnabled = rental.gxd() && (rental.gxb() > DateTime.UtcNow);
            }
            foreach (UIButton buyButton in this.buyRobotBtn.GetComponents<UIButton>())
            {
                buyButton.isEnabled = rental.gxf() && (rental.gxb() > DateTime.UtcNow);
            }
            this.InteractionBlocker.SetRobotEditable(false);
        }

        /// <summary>
        /// Queues the selection for the next LateUpdate. The index is a toggle-group index, not an
        /// index into slots.
        /// </summary>
        public void ForceUpdateCurrentSlot(int index)
        {
            if (index < this.toggleGroup.buttonGOs.Length)
            {
                UIButton button = this.toggleGroup.buttonGOs[index];
                this.selectPending = true;
                this.slotToSelect = button.tweenTarget.gameObject;
            }
        }

        /// <summary>
        /// Pauses the countdown because the rental it shows may be gone after the rebuild. Unity's
        /// Destroy takes effect at the end of the frame, while the list is cleared at once.
        /// </summary>
        private void ClearSlots()
        {
            this.countdownTask.Pause();
            foreach (GameObject slotObject in this.slots)
            {
                UnityEngine.Object.Destroy(slotObject);
            }
            this.slots.Clear();
        }

        public void ShowConfirmationDialog(uint cost)
        {
            this.confirmDialog.gameObject.SetActive(true);
            this.garageSlotCostLabel.text = cost.ToString();
        }

        public void CloseConfirmationDialog()
        {
            this.confirmDialog.gameObject.SetActive(false);
        }

        public void ShowNotEnoughMoneyDialog()
        {
            this.notEnoughMoneyDialog.gameObject.SetActive(true);
        }

        public void CloseNotEnoughMoneyDialog()
        {
            this.notEnoughMoneyDialog.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reads the text from the input that raised the event, cleans it and passes it to the slot
        /// commands. It then deselects the field, which closes editing.
        /// </summary>
        public void OnRobotNameChange()
        {
            string name = UIInput.current.value;
            name = this.SanitizeRobotName(name);
            this.GetSlotCommands().SetSlotName(name);
            this.robotNameInput.isSelected = false;
        }

        /// <summary>
        /// Trims the name first, then deletes four substrings, then replaces two others with a
        /// shared replacement. The order matters, because each replacement works on the result of
        /// the previous one.
        /// </summary>
        private string SanitizeRobotName(string name)
        {
            name = name.Trim();
            name = name.Replace(StringPool.GetString(-685626791), string.Empty);
            name = name.Replace(StringPool.GetString(-685626799), string.Empty);
            name = name.Replace(StringPool.GetString(-685626775), string.Empty);
            name = name.Replace(StringPool.GetString(-685626783), string.Empty);
            name = name.Replace(StringPool.GetString(-685626442), StringPool.GetString(-685625722));
            name = name.Replace(StringPool.GetString(-685580846), StringPool.GetString(-685625722));
            return name;
        }

        /// <summary>
        /// Clamps the ranking into the band for the robot's seat type before formatting it. With
        /// the defaults, a regular robot ranked 400000 shows 300000 and a mega robot ranked 100000
        /// shows 300000.
        /// </summary>
        private string GetRankingText(GarageSlotDependency slotData)
        {
            float ranking = 0f;
            if (slotData.hasMegaSeat)
            {
                ranking = Mathf.Clamp(slotData.robotRanking, this.megaMinRanking, this.megaMaxRanking);
                return MachineRootFinder.FormatRanking(ranking);
            }
            ranking = Mathf.Clamp(slotData.robotRanking, 0f, this.regularMaxRanking);
            return MachineRootFinder.FormatRanking(ranking);
        }
    }
}
