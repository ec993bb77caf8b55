/*
 * Coordinates the garage's robot slots for the mothership screen. It tracks which purchased or
 * rental slot is committed and which is being browsed, and keeps the garage view, the prop
 * activator and the cube totals in step with that choice. Once cube types are reported loaded, it
 * requests the garage data and the new-slot price together and builds the view when both have
 * answered. A counter drives a shared loading screen and the shortcut mode, and most server round
 * trips are bracketed by Open and Close. SetGarageView and SetPropActivator must be called before
 * the view methods, because nearly every path goes through both objects.
 */
using Svelto.Context;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

internal sealed class GarageController : IWaitForFrameworkDestruction, IWaitForFrameworkInitialization
{
    /// <summary>
    /// Slot the open garage screen is showing. It can differ from PurchasedSlotIndex and
    /// RentalSlotIndex until HideGarage commits it.
    /// </summary>
    public uint CurrentSlotIndex;
    /// <summary>
    /// Whether CurrentSlotIndex is a rental record rather than a purchased slot. HideGarage
    /// compares it with IsRentalMode to detect a changed selection.
    /// </summary>
    public bool IsSlotRentalPending;
    public uint PurchasedSlotIndex;
    public uint RentalSlotIndex;
    /// <summary>
    /// Slot last committed in either mode. LeaveGarageSlot sends it to the server, and SelectSlot
    /// compares against it to skip repeated selections.
    /// </summary>
    public uint LastSelectedSlot;
    public bool IsRentalMode;
    /// <summary>
    /// Callbacks queued by RunWhenReady. The empty starting delegate means invoking it never hits
    /// null, and it is reset the same way after each run.
    /// </summary>
    private Action readyCallbacks = delegate { };
    /// <summary>
    /// Nesting counter for Open and Close. While it is nonzero the loading screen is up and IsOpen
    /// is true.
    /// </summary>
    private uint loadingCount;
    private bool isSavingCubes;
    /// <summary>
    /// Set when the Garage screen is requested while loading. Close shows that screen once the
    /// counter reaches zero.
    /// </summary>
    private bool reopenGarageOnClose;
    private List<GarageSlotDependency> slots = new List<GarageSlotDependency>();
    private RentalSlotData rentalSlotData;
    private IPurchaseFlow purchaseFlow;
    private IGarageSlotCommands slotCommands;
    private uint newSlotPrice;
    private uint currentTier;
    private GameObject loadingScreen;
    private bool slotPriceLoaded;
    private bool garageDataLoaded;
    private bool garageViewReady;
    private bool isBuyingSlot;
    private bool rentalExpired;
    /// <summary>
    /// Every event starts as an empty delegate, so raising one needs no null check even when
    /// nothing has subscribed.
    /// </summary>
    private Action<string> nameChanged = delegate { };
    private Action<uint, bool> slotChanged = delegate { };
    private Action purchaseCompleted = delegate { };
    private Action garageLoaded = delegate { };
    private Action slotPurchaseFinished = delegate { };
    private Action<GarageSlotDependency> slotSelected = delegate { };
    private IServiceRequestFactory serviceRequestFactory;
    private DamageArea cubeRegistry;
    private IGarageDataStore slotStateEvents;
    private ICubeCountService cubeTypeService;
    private IGameObjectFactory gameObjectFactory;
    private BuildModePresenter guiNavigator;
    private IContainer dependencyContainer;
    private CubeEventHub garageDataSaver;
    private ToggleState shortCutController;
    private CubeRulesService cubeRules;
    private CubeSinkService cubeSinkService;
    private RobotRankingEvents robotRankingService;
    private GarageExitPolicy rentalAvailability;
    private RobotRentService robotShopService;
    private RobotShopDataService robotShopTransactions;
    private CubeSinkEvents cubeSinkEvents;
    private IRecordStore rentalRepository;
    private CommandFactory commandRunner;
    private ITierData tierData;
    /// <summary>
    /// The injected properties have public or internal setters so the container can fill them.
    /// Their getters are private, so only this class reads the services.
    /// </summary>
    [Inject]
    public IServiceRequestFactory ServiceRequestFactory
    {
        private get
        {
            return serviceRequestFactory;
        }
        set
        {
            serviceRequestFactory = value;
        }
    }
    [Inject]
    public DamageArea CubeRegistry
    {
        private get
        {
            return cubeRegistry;
        }
        set
        {
            cubeRegistry = value;
        }
    }
    [Inject]
    public IGarageDataStore SlotStateEvents
    {
        private get
        {
            return slotStateEvents;
        }
        set
        {
            slotStateEvents = value;
        }
    }
    [Inject]
    public ICubeCountService CubeTypeService
    {
        private get
        {
            return cubeTypeService;
        }
        set
        {
            cubeTypeService = value;
        }
    }
    [Inject]
    public IGameObjectFactory GameObjectFactory
    {
        private get
        {
            return gameObjectFactory;
        }
        set
        {
            gameObjectFactory = value;
        }
    }
    [Inject]
    public BuildModePresenter GuiNavigator
    {
        private get
        {
            return guiNavigator;
        }
        set
        {
            guiNavigator = value;
        }
    }
    [Inject]
    public IContainer DependencyContainer
    {
        private get
        {
            return dependencyContainer;
        }
        set
        {
            dependencyContainer = value;
        }
    }
    [Inject]
    public CubeEventHub GarageDataSaver
    {
        private get
        {
            return garageDataSaver;
        }
        set
        {
            garageDataSaver = value;
        }
    }
    [Inject]
    public ToggleState ShortCutController
    {
        private get
        {
            return shortCutController;
        }
        set
        {
            shortCutController = value;
        }
    }
    [Inject]
    public CubeRulesService CubeRules
    {
        private get
        {
            return cubeRules;
        }
        set
        {
            cubeRules = value;
        }
    }
    [Inject]
    public CubeSinkService CubeSinkService
    {
        private get
        {
            return cubeSinkService;
        }
        set
        {
            cubeSinkService = value;
        }
    }
    [Inject]
    public RobotRankingEvents RobotRankingService
    {
        private get
        {
            return robotRankingService;
        }
        set
        {
            robotRankingService = value;
        }
    }
    [Inject]
    public GarageExitPolicy RentalAvailability
    {
        private get
        {
            return rentalAvailability;
        }
        set
        {
            rentalAvailability = value;
        }
    }
    [Inject]
    public RobotRentService RobotShopService
    {
        private get
        {
            return robotShopService;
        }
        set
        {
            robotShopService = value;
        }
    }
    [Inject]
    public RobotShopDataService RobotShopTransactions
    {
        private get
        {
            return robotShopTransactions;
        }
        set
        {
            robotShopTransactions = value;
        }
    }
    [Inject]
    public CubeSinkEvents CubeSinkEvents
    {
        private get
        {
            return cubeSinkEvents;
        }
        set
        {
            cubeSinkEvents = value;
        }
    }
    [Inject]
    public IRecordStore RentalRepository
    {
        private get
        {
            return rentalRepository;
        }
        set
        {
            rentalRepository = value;
        }
    }
    [Inject]
    internal CommandFactory CommandRunner
    {
        private get
        {
            return commandRunner;
        }
        set
        {
            commandRunner = value;
        }
    }
    [Inject]
    internal ITierData TierData
    {
        private get
        {
            return tierData;
        }
        set
        {
            tierData = value;
        }
    }
    private Mothership.GarageView garageView;
    /// <summary>
    /// Until this is called, IsReadyToShow stays false and any method that uses the view
    /// dereferences null.
    /// </summary>
    public void SetGarageView(Mothership.GarageView view)
    {
        garageView = view;
    }
    private Mothership.GarageView GetGarageView()
    {
        return garageView;
    }
    private Mothership.MothershipPropActivator propActivator;
    public void SetPropActivator(Mothership.MothershipPropActivator activator)
    {
        propActivator = activator;
    }
    private Mothership.MothershipPropActivator GetPropActivator()
    {
        return propActivator;
    }
    private Vector3 cameraPosition;
    public void SetCameraPosition(Vector3 position)
    {
        cameraPosition = position;
    }
    private Vector3 GetCameraPosition()
    {
        return cameraPosition;
    }
    private Vector3 lookPosition;
    public void SetLookPosition(Vector3 position)
    {
        lookPosition = position;
    }
    private Vector3 GetLookPosition()
    {
        return lookPosition;
    }
    /// <summary>
    /// The slot is always read from PurchasedSlotIndex, even in rental mode. Before garage data has
    /// loaded, slots is empty and indexing it throws ArgumentOutOfRangeException.
    /// </summary>
    public bool CanBeRewarded()
    {
        return slots[(int)PurchasedSlotIndex].canBeRewarded;
    }
    public void SetCanBeRewarded(bool canBeRewarded)
    {
        slots[(int)PurchasedSlotIndex].canBeRewarded = canBeRewarded;
    }
    public GarageSlotDependency GetSlot(uint slot)
    {
        return slots[(int)slot];
    }
    public RobotClass GetSelectedRobotClass()
    {
        return slots[(int)PurchasedSlotIndex].roboClass;
    }
    private bool isGarageBlocked;
    public void SetGarageBlocked(bool blocked)
    {
        isGarageBlocked = blocked;
    }
    private bool IsGarageBlocked()
    {
        return isGarageBlocked;
    }
    /// <summary>
    /// For instance methods, MethodImplOptions.Synchronized locks on this object, so adding and
    /// removing listeners from different threads is serialized.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddNameChangedListener(Action<string> listener)
    {
        nameChanged += listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveNameChangedListener(Action<string> listener)
    {
        nameChanged -= listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSlotChangedListener(Action<uint, bool> listener)
    {
        slotChanged += listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSlotChangedListener(Action<uint, bool> listener)
    {
        slotChanged -= listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddPurchaseCompletedListener(Action listener)
    {
        purchaseCompleted += listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemovePurchaseCompletedListener(Action listener)
    {
        purchaseCompleted -= listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddGarageLoadedListener(Action listener)
    {
        garageLoaded += listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveGarageLoadedListener(Action listener)
    {
        garageLoaded -= listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSlotPurchaseFinishedListener(Action listener)
    {
        slotPurchaseFinished += listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSlotPurchaseFinishedListener(Action listener)
    {
        slotPurchaseFinished -= listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSlotSelectedListener(Action<GarageSlotDependency> listener)
    {
        slotSelected += listener;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSlotSelectedListener(Action<GarageSlotDependency> listener)
    {
        slotSelected -= listener;
    }
    /// <summary>
    /// Reports the loading counter, not whether the garage screen is visible. IsGarageActive
    /// reports the screen.
    /// </summary>
    public bool IsOpen()
    {
        return loadingCount != 0;
    }
    /// <summary>
    /// Only the 0 to 1 step shows the loading screen. For example, two Opens followed by one Close
    /// leave the counter at 1 and the screen up.
    /// </summary>
    public void Open()
    {
        loadingCount++;
        if (loadingCount == 1)
        {
            ShowLoadingScreen();
            UpdateShortCutMode();
        }
    }
    /// <summary>
    /// A Close at zero returns early, so the uint counter cannot wrap around to its maximum value.
    /// </summary>
    public void Close()
    {
        if (loadingCount == 0)
        {
            return;
        }
        loadingCount--;
        if (loadingCount == 0)
        {
            HideLoadingScreen();
            UpdateShortCutMode();
            // The Garage screen is shown only once all loading has ended, and the flag is cleared
            // so it fires once per request.
            if (reopenGarageOnClose)
            {
                GuiNavigator.HandleGuiInput(GuiScreens.Garage, GuiInputType.Show);
                reopenGarageOnClose = false;
            }
        }
    }
    /// <summary>
    /// While loading, keyboard shortcuts are disabled no matter what. Otherwise a blocked garage
    /// allows none, any visible screen gives OnlyGUINoSwitching, and no screen gives
    /// SelectedGUINoSwitching. The shortcut controller is enabled only when not loading.
    /// </summary>
    private void UpdateShortCutMode()
    {
        ShortCutMode mode = ShortCutMode.NoKeyboardInputAllowed;
        if (!IsGarageBlocked())
        {
            mode = ((GuiNavigator.GetCurrentScreen() != GuiScreens.None) ? ShortCutMode.OnlyGUINoSwitching : ShortCutMode.SelectedGUINoSwitching);
        }
        GuiNavigator.SetShortCutMode(IsOpen() ? ShortCutMode.NoKeyboardInputAllowed : mode);
        ShortCutController.Enabled = !IsOpen();
    }
    /// <summary>
    /// Needs all three load flags plus a view. The flags are set by LoadGarageData,
    /// OnGarageDataLoaded and OnSlotPriceLoaded.
    /// </summary>
    public bool IsReadyToShow()
    {
        return garageDataLoaded && garageViewReady && slotPriceLoaded && GetGarageView() != null;
    }
    public bool IsBuyingSlot()
    {
        return isBuyingSlot;
    }
    public bool IsRentalExpiredState()
    {
        return rentalExpired;
    }
    /// <summary>
    /// The callback is always queued first. If everything is ready now, it and anything queued
    /// earlier run at once and the queue is emptied; otherwise OnSlotPriceLoaded or a later call
    /// drains the queue.
    /// </summary>
    public void RunWhenReady(Action onReady)
    {
        readyCallbacks += onReady;
        if (IsReadyToShow())
        {
            readyCallbacks();
            readyCallbacks = delegate { };
        }
    }
    private void InvokeReadyCallbacks()
    {
        if (IsReadyToShow())
        {
            readyCallbacks();
            readyCallbacks = delegate { };
        }
    }
    /// <summary>
    /// A late subscriber gets the current name right away once data has loaded, so it never misses
    /// the value set before it joined.
    /// </summary>
    public void SubscribeName(Action<string> listener)
    {
        nameChanged += listener;
        if (garageDataLoaded)
        {
            listener(GetCurrentSlotName());
        }
    }
    public void UnsubscribeName(Action<string> listener)
    {
        nameChanged -= listener;
    }
    /// <summary>
    /// Starts a browsing session by copying the committed slot and mode into CurrentSlotIndex and
    /// IsSlotRentalPending. It returns gan without doing anything when not ready or while loading.
    /// </summary>
    public AnimationHandle ShowGarage()
    {
        if (IsReadyToShow() && !IsOpen())
        {
            IsSlotRentalPending = IsRentalMode;
            CurrentSlotIndex = PurchasedSlotIndex;
            if (IsRentalMode)
            {
                CurrentSlotIndex = RentalSlotIndex;
            }
            GetGarageView().Show();
            GetPropActivator().SwitchCurrentGarageProp(IsRentalMode);
            GetPropActivator().SwitchToGarageProp();
            UpdateCurrentSlot();
            RefreshGarageExtras();
            TutorialUi.TrackGarageShown();
            return AnimationHandle.gam;
        }
        else
        {
            return AnimationHandle.gan;
        }
    }
    /// <summary>
    /// Returns false without hiding when the view is inactive, loading is in progress or cubes are
    /// still saving. Otherwise it commits any changed selection, hides the view and returns true.
    /// </summary>
    public bool HideGarage()
    {
        bool result;
        if (IsGarageActive() && !IsOpen() && !isSavingCubes)
        {
            bool selectionChanged = false;
            // A change is any mode switch, or the same mode with a different slot. Example:
            // committed purchased slot 2 while browsing rental 5 gives pending true and mode
            // false, so IsRentalMode becomes true, RentalSlotIndex 5 and LastSelectedSlot 5.
            if (IsSlotRentalPending != IsRentalMode || (IsSlotRentalPending && CurrentSlotIndex != RentalSlotIndex) || (!IsSlotRentalPending && CurrentSlotIndex != PurchasedSlotIndex))
            {
                IsRentalMode = IsSlotRentalPending;
                if (IsRentalMode)
                {
                    RentalSlotIndex = CurrentSlotIndex;
                }
                else
                {
                    PurchasedSlotIndex = CurrentSlotIndex;
                }
                LastSelectedSlot = CurrentSlotIndex;
                selectionChanged = true;
            }
            GetGarageView().Hide();
            GetPropActivator().OnLeaveGarageScreen(IsRentalMode);
            // The new selection is announced, saved and left on the server only when the exit
            // policy does not keep the robot. The local indices are committed either way.
            if (selectionChanged && !RentalAvailability.KeepsRobot())
            {
                slotChanged(CurrentSlotIndex, !IsRentalMode);
                GarageDataSaver.SaveMachine();
                LeaveGarageSlot();
                SaveSlotName();
            }
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }
    /// <summary>
    /// Always false in purchased mode. In rental mode the record's time is compared against the
    /// current UTC time.
    /// </summary>
    public bool IsRentalExpiredNow()
    {
        if (IsRentalMode)
        {
            RentalGarageData rental = RentalRepository.GetRecord(RentalSlotIndex);
            if (rental.oal() < System.DateTime.UtcNow)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// In rental mode an empty cube map is sent instead of the purchased slot's cubes.
    /// isSavingCubes blocks HideGarage until one of the two callbacks clears it.
    /// </summary>
    public void SaveCubesAndClose()
    {
        isSavingCubes = true;
        var sunkCubes = slots[(int)PurchasedSlotIndex].sunkCubes;
        if (IsRentalMode)
        {
            sunkCubes = new Dictionary<uint, uint>();
        }
        CubeSinkService.SaveSunkCubes(sunkCubes, () =>
        {
            isSavingCubes = false;
            SaveSelectedSlot();
        }, () =>
        {
            isSavingCubes = false;
        });
    }
    /// <summary>
    /// Resets the browsing state to the committed slot, then calls Open so the loading screen
    /// covers the save request. On success, OnSlotSelectionSaved calls Close.
    /// </summary>
    private void SaveSelectedSlot()
    {
        GuiNavigator.HideScreen(GuiScreens.Garage);
        CurrentSlotIndex = PurchasedSlotIndex;
        if (IsRentalMode)
        {
            CurrentSlotIndex = RentalSlotIndex;
        }
        IsSlotRentalPending = IsRentalMode;
        Open();
        ISetCurrentRobotRequest request = ServiceRequestFactory.Create<ISetCurrentRobotRequest, SlotSelectionData>(new SlotSelectionData(PurchasedSlotIndex, RentalSlotIndex, IsRentalMode));
        request.SetAnswer(new ServiceAnswer<SlotSelectionData>(new Action<SlotSelectionData>(OnSlotSelectionSaved), new Action<ServiceBehaviour>(HandleServiceError)));
        request.Execute();
    }
    /// <summary>
    /// The removals build new delegates over the same methods. Delegate equality compares target
    /// and method, so they match the ones added at initialization.
    /// </summary>
    public void OnFrameworkDestroyed()
    {
        SlotStateEvents.RemoveCubeListener(new Action<uint>(OnTierChanged));
        RobotRankingService.RemoveRankingChangedListener(new Action<float, uint>(OnRobotRankingChanged));
        GuiNavigator.RemoveScreenChangedListener(new Action<GuiScreens>(OnScreenChanged));
        if (loadingScreen != null)
        {
            UnityEngine.Object.Destroy(loadingScreen);
            loadingScreen = null;
        }
    }
    /// <summary>
    /// CubeTypeService.OnLoaded starts the load chain: OnCubeTypesLoaded requests the garage data
    /// and the slot price.
    /// </summary>
    public void OnFrameworkInitialized()
    {
        SlotStateEvents.AddCubeListener(new Action<uint>(OnTierChanged));
        RobotRankingService.AddRankingChangedListener(new Action<float, uint>(OnRobotRankingChanged));
        CubeTypeService.OnLoaded(new Action(OnCubeTypesLoaded));
        CubeSinkEvents.AddCubesSunkListener(new Action<uint>(OnCubesSunk));
        GuiNavigator.AddScreenChangedListener(new Action<GuiScreens>(OnScreenChanged));
    }
    /// <summary>
    /// Both flags are cleared and garageViewReady ends true here. That leaves IsReadyToShow false
    /// until the data answer arrives, and OnGarageDataLoaded then goes straight on to
    /// OnGarageReady.
    /// </summary>
    public void LoadGarageData()
    {
        garageDataLoaded = false;
        garageViewReady = false;
        garageViewReady = true;
        ILoadGarageDataRequest request = ServiceRequestFactory.Create<ILoadGarageDataRequest>();
        request.SetAnswer(new ServiceAnswer<GarageData>(new Action<GarageData>(OnGarageDataLoaded), new Action<ServiceBehaviour>(OnServiceFailed)));
        request.Execute();
    }
    /// <summary>
    /// Applies the same slot state as OnGarageDataLoaded and also resets the browsing fields. It
    /// then runs onLoaded instead of the ready chain, and leaves garageViewReady and the queued
    /// callbacks alone.
    /// </summary>
    public void LoadGarageDataThen(Action onLoaded)
    {
        ILoadGarageDataRequest request = ServiceRequestFactory.Create<ILoadGarageDataRequest>();
        request.SetAnswer(new ServiceAnswer<GarageData>(new Action<GarageData>(delegate (GarageData data)
        {
            CurrentSlotIndex = data.purchasedSlot;
            if (data.isRental)
            {
                CurrentSlotIndex = data.rentalSlot;
            }
            IsSlotRentalPending = data.isRental;
            PurchasedSlotIndex = data.purchasedSlot;
            LastSelectedSlot = PurchasedSlotIndex;
            RentalSlotIndex = data.rentalSlot;
            IsRentalMode = data.isRental;
            if (IsRentalMode)
            {
                LastSelectedSlot = RentalSlotIndex;
            }
            slots = data.slots;
            // Cube totals are rebuilt from the new slot list before the mega-seat flags, which
            // read the same sunkCubes maps.
            ReloadCubeCounts();
            foreach (var slot in slots)
            {
                UpdateMegaSeatFlag(slot);
            }
            garageDataLoaded = true;
            onLoaded();
        }), new Action<ServiceBehaviour>(OnServiceFailed)));
        request.Execute();
    }
    /// <summary>
    /// Rebuilds every slot entry with the current price. Slot-leave and extras are refreshed only
    /// while the view's GameObject is active and the component is enabled.
    /// </summary>
    public void RefreshGarageView()
    {
        GetGarageView().BuildSlots(slots, RentalRepository.GetRecordsById(), PurchasedSlotIndex, RentalSlotIndex, IsRentalMode, newSlotPrice);
        GetGarageView().ShowSlots();
        UpdateCurrentSlot();
        if (GetGarageView().gameObject.activeSelf && GetGarageView().enabled)
        {
            LeaveGarageSlot();
            RefreshGarageExtras();
        }
    }
    public void OpenRobotShop()
    {
        RobotShopService.xid(rentalSlotData);
        GuiNavigator.ShowScreen(GuiScreens.RobotShop);
    }
    private void RefreshGarageExtras()
    {
    }
    /// <summary>
    /// The price arrives in OnSlotPriceLoaded; a failure goes through OnServiceFailed, which hides
    /// the loading screen.
    /// </summary>
    private void LoadSlotPrice()
    {
        ILoadGarageSlotCostRequest request = ServiceRequestFactory.Create<ILoadGarageSlotCostRequest>();
        request.SetAnswer(new ServiceAnswer<uint>(new Action<uint>(OnSlotPriceLoaded), new Action<ServiceBehaviour>(OnServiceFailed)));
        request.Execute();
    }
    private void OnRobotRankingChanged(float ranking, uint slot)
    {
        slots[(int)PurchasedSlotIndex].robotRanking = ranking;
    }
    private void OnTierChanged(uint tier)
    {
        currentTier = tier;
    }
    /// <summary>
    /// No answer is attached to the request, so nothing here reacts to its success or failure.
    /// </summary>
    public void CreateRobotThumbnail()
    {
        Texture2D thumbnail = GetPropActivator().CreateThumbnail();
        RobotThumbnailData thumbnailData = new RobotThumbnailData(PurchasedSlotIndex, StringPool.GetString(-685615503), StringPool.GetString(-685615508), thumbnail);
        ISaveRobotThumbnailRequest request = ServiceRequestFactory.Create<ISaveRobotThumbnailRequest, RobotThumbnailData>(thumbnailData);
        request.Execute();
    }
    /// <summary>
    /// The committed mode picks LastSelectedSlot: the rental index in rental mode, otherwise the
    /// purchased index.
    /// </summary>
    private void OnGarageDataLoaded(GarageData data)
    {
        PurchasedSlotIndex = data.purchasedSlot;
        LastSelectedSlot = PurchasedSlotIndex;
        RentalSlotIndex = data.rentalSlot;
        IsRentalMode = data.isRental;
        if (IsRentalMode)
        {
            LastSelectedSlot = RentalSlotIndex;
        }
        slots = data.slots;
        ReloadCubeCounts();
        foreach (var slot in slots)
        {
            UpdateMegaSeatFlag(slot);
        }
        garageDataLoaded = true;
        if (garageViewReady)
        {
            OnGarageReady();
        }
    }
    /// <summary>
    /// garageLoaded fires at once, but InitialiseGarageView is queued until the slot price is in as
    /// well.
    /// </summary>
    private void OnGarageReady()
    {
        garageLoaded();
        RunWhenReady(new Action(InitialiseGarageView));
    }
    /// <summary>
    /// Whichever of data and price arrives last triggers the view build. If the data came first,
    /// InitialiseGarageView is waiting in the queue and runs here; if the price came first, nothing
    /// is queued yet and OnGarageReady runs it later.
    /// </summary>
    private void OnSlotPriceLoaded(uint price)
    {
        slotPriceLoaded = true;
        newSlotPrice = price;
        InvokeReadyCallbacks();
    }
    /// <summary>
    /// Acts only on a mode switch or a different slot. In purchased mode with last slot 2,
    /// SelectSlot(2, true) does nothing, while SelectSlot(4, true) sets PurchasedSlotIndex to 4 and
    /// raises slotChanged(4, true).
    /// </summary>
    public void SelectSlot(uint slot, bool isPurchasedSlot)
    {
        if (isPurchasedSlot == IsRentalMode || slot != LastSelectedSlot)
        {
            IsRentalMode = !isPurchasedSlot;
            LastSelectedSlot = slot;
            if (isPurchasedSlot)
            {
                PurchasedSlotIndex = slot;
                slotChanged(PurchasedSlotIndex, true);
            }
            else
            {
                // Choosing a rental slot clears the expired state set by HandleRentalExpired.
                rentalExpired = false;
                RentalSlotIndex = slot;
                slotChanged(RentalSlotIndex, false);
            }
        }
    }
    /// <summary>
    /// Sets state only: no event is raised, and the view and server are not told.
    /// </summary>
    public void ResetSlot(uint slot)
    {
        PurchasedSlotIndex = slot;
        LastSelectedSlot = PurchasedSlotIndex;
        IsRentalMode = false;
    }
    /// <summary>
    /// slotCommands is created in InitialiseGarageView, which must have run before this is called.
    /// </summary>
    public void RentSlotAgain()
    {
        slotCommands.ResetSlot(PurchasedSlotIndex);
        UpdateCurrentSlot();
    }
    /// <summary>
    /// The new slot goes at the end, so its index is the old slot count, and the whole slot strip
    /// is rebuilt.
    /// </summary>
    public void AddGarageSlot(GarageSlotDependency slot)
    {
        slots.Add(slot);
        GetGarageView().BuildSlots(slots, RentalRepository.GetRecordsById(), PurchasedSlotIndex, RentalSlotIndex, IsRentalMode, newSlotPrice);
        GetGarageView().ShowSlots();
    }
    /// <summary>
    /// The totals are cleared and summed again across every slot, so they always equal the sum of
    /// all slots' sunk cubes.
    /// </summary>
    public void ReloadCubeCounts()
    {
        CubeTypeService.ClearAll();
        foreach (var slot in slots)
        {
            ApplySlotCubes(slot);
        }
    }
    /// <summary>
    /// Cubes not in the catalog, or not known to the count service, are skipped without any error.
    /// </summary>
    public void ApplySlotCubes(GarageSlotDependency slot)
    {
        foreach (KeyValuePair<uint, uint> cube in slot.sunkCubes)
        {
            if (CubeRules.IsInCatalog(cube.Key) && CubeTypeService.HasCube(cube.Key))
            {
                CubeTypeService.AddCubes(cube.Key, cube.Value);
            }
        }
    }
    public bool IsGarageActive()
    {
        return GetGarageView().IsActive();
    }
    /// <summary>
    /// On focus, the input is filled with the current name and shortcuts are blocked so typing does
    /// not trigger them. The input is disabled for rentals, so rental names cannot be edited here.
    /// </summary>
    public void SetNameInputFocus(GameObject nameInput, bool hasFocus)
    {
        if (hasFocus)
        {
            GetGarageView().robotNameInput.value = GetCurrentSlotName();
            GuiNavigator.SetShortCutMode(ShortCutMode.NoKeyboardInputAllowed);
            UIInput input = nameInput.GetComponent<UIInput>();
            if (input != null)
            {
                input.enabled = !IsRentalMode;
            }
        }
        else
        {
            GuiNavigator.SetShortCutMode(ShortCutMode.OnlyGUINoSwitching);
        }
    }
    /// <summary>
    /// In purchased mode, the tier and the live cube count from CubeRegistry are written into the
    /// slot before display. Rental entries sit after all purchased slots: with 4 slots and bay 1,
    /// slotToShow is 5.
    /// </summary>
    private void UpdateCurrentSlot()
    {
        int slotToShow = (int)PurchasedSlotIndex;
        if (!IsRentalMode)
        {
            int index = (int)PurchasedSlotIndex;
            slots[index].robotTier = currentTier;
            slots[index].numberCubes = (uint)CubeRegistry.GetCubeCount();
            GetGarageView().SetCurrentGarageData(PurchasedSlotIndex, slots[index]);
        }
        else
        {
            GetGarageView().ShowRentalGarage(RentalSlotIndex, RentalRepository.GetRecord(RentalSlotIndex));
            slotToShow = slots.Count + (int)RentalRepository.GetRecord(RentalSlotIndex).GetBayNumber();
        }
        GetGarageView().ForceUpdateCurrentSlot(slotToShow);
        SaveSlotName();
    }
    public void SaveSlotName()
    {
        SetSlotName(GetCurrentSlotName());
    }
    /// <summary>
    /// The name goes to the rental record or to the purchased slot, depending on the mode. The
    /// view, nameChanged listeners and the prop are all updated with it.
    /// </summary>
    public void SetSlotName(string name)
    {
        if (IsRentalMode)
        {
            RentalRepository.GetRecord(RentalSlotIndex).SetName(name);
            GetGarageView().ShowRentalGarage(RentalSlotIndex, RentalRepository.GetRecord(RentalSlotIndex));
        }
        else
        {
            int index = (int)PurchasedSlotIndex;
            slots[index].name = name;
            GetGarageView().SetCurrentGarageData(PurchasedSlotIndex, slots[index]);
        }
        nameChanged(name);
        GetPropActivator().SetGarageNameAndBay(name, GetCurrentBayNumber(), IsRentalMode);
    }
    public void BuySlot()
    {
        // This stays true until OnSlotPurchased, and IsBuyingSlot reports it.
        isBuyingSlot = true;
        // A new service object is created for each purchase and filled by the container before
        // use.
        GarageSlotService purchase = new GarageSlotService();
        DependencyContainer.Inject<GarageSlotService>(purchase);
        purchase.PurchaseSlot(new Action(OnSlotPurchased));
    }
    /// <summary>
    /// The Open here is balanced by the Close in OnGarageSlotLeft once the server answers.
    /// </summary>
    public void LeaveGarageSlot()
    {
        Open();
        GarageSlotService leave = new GarageSlotService();
        DependencyContainer.Inject<GarageSlotService>(leave);
        leave.LeaveSlot(LastSelectedSlot, !IsRentalMode, new Action(OnGarageSlotLeft));
    }
    /// <summary>
    /// Same as LeaveGarageSlot, but it also refreshes the purchased slot's view data. onLeft may be
    /// null.
    /// </summary>
    public void LeaveGarageSlotThen(Action onLeft)
    {
        Open();
        GarageSlotService leave = new GarageSlotService();
        DependencyContainer.Inject<GarageSlotService>(leave);
        leave.LeaveSlot(LastSelectedSlot, !IsRentalMode, () =>
        {
            OnGarageSlotLeft();
            GetGarageView().SetCurrentGarageData(PurchasedSlotIndex, slots[(int)PurchasedSlotIndex]);
            if (onLeft != null)
            {
                onLeft();
            }
        });
    }
    /// <summary>
    /// The loading screen is built once and then reused. Later calls only reactivate it.
    /// </summary>
    private void ShowLoadingScreen()
    {
        if (loadingScreen == null)
        {
            loadingScreen = GameObjectFactory.Build(StringPool.GetString(-685631592));
            loadingScreen.name = StringPool.GetString(-685615522);
            loadingScreen.GetComponent<GenericLoadingScreen>().text = StringPool.GetString(-685631505);
        }
        loadingScreen.SetActive(true);
    }
    /// <summary>
    /// The counter is forced to zero, so every nested Open is cancelled at once, and a later Close
    /// returns early.
    /// </summary>
    private void HideLoadingScreen()
    {
        loadingCount = 0;
        if (loadingScreen != null)
        {
            loadingScreen.SetActive(false);
        }
    }
    public bool IsMothershipActive()
    {
        return GetPropActivator().IsMothershipActive();
    }
    public bool IsGaragePropActive()
    {
        return GetPropActivator().garageProp.activeSelf;
    }
    /// <summary>
    /// RenewRental, PurchaseCommunitySlot, DeleteRental and HandleRentalExpired differ only in the
    /// transaction type they start for the current rental record.
    /// </summary>
    public void RenewRental()
    {
        RentalGarageData rental = RentalRepository.GetRecord(RentalSlotIndex);
        RobotRentTransaction transaction = new RobotRentTransaction(Mothership.RobotShopTransactionType.Renew, (RobotShopRobotData)rental);
        RobotShopTransactions.BeginTransaction(transaction);
    }
    public void PurchaseCommunitySlot()
    {
        RentalGarageData rental = RentalRepository.GetRecord(RentalSlotIndex);
        RobotRentTransaction transaction = new RobotRentTransaction(Mothership.RobotShopTransactionType.PurchaseCommunity, (RobotShopRobotData)rental);
        RobotShopTransactions.BeginTransaction(transaction);
    }
    public void DeleteRental()
    {
        RentalGarageData rental = RentalRepository.GetRecord(RentalSlotIndex);
        RobotRentTransaction transaction = new RobotRentTransaction(Mothership.RobotShopTransactionType.DeleteRental, (RobotShopRobotData)rental);
        RobotShopTransactions.BeginTransaction(transaction);
    }
    /// <summary>
    /// rentalExpired is set before the transaction starts, so IsRentalExpiredState reports it until
    /// a rental slot is selected again.
    /// </summary>
    public void HandleRentalExpired()
    {
        rentalExpired = true;
        RentalGarageData rental = RentalRepository.GetRecord(RentalSlotIndex);
        RobotRentTransaction transaction = new RobotRentTransaction(Mothership.RobotShopTransactionType.RentalExpired, (RobotShopRobotData)rental);
        RobotShopTransactions.BeginTransaction(transaction);
    }
    /// <summary>
    /// The window's main button runs the behaviour's main action, and the alternative action is
    /// passed through as is.
    /// </summary>
    private void ShowServiceError(ServiceBehaviour behaviour)
    {
        ErrorWindow.ShowErrorWindow(new GenericErrorData(behaviour.errorTitle, behaviour.errorBody, StringPool.GetString(-685622475), behaviour.alternativeText, () =>
        {
            behaviour.MainBehaviour();
        }, behaviour.Alternative), true);
        HideLoadingScreen();
    }
    /// <summary>
    /// HideLoadingScreen zeroes the counter first, so the Close that follows returns at its zero
    /// check.
    /// </summary>
    private void OnServiceFailed(ServiceBehaviour behaviour)
    {
        HideLoadingScreen();
        HandleServiceError(behaviour);
        Close();
    }
    /// <summary>
    /// The styled window is used only if the loading screen object has ever been built; otherwise
    /// the standard error window is shown.
    /// </summary>
    private void HandleServiceError(ServiceBehaviour behaviour)
    {
        if (loadingScreen != null)
        {
            ShowServiceError(behaviour);
        }
        else
        {
            ErrorWindow.ShowStandardErrorWindow(behaviour);
        }
    }
    /// <summary>
    /// The slot's cube map is rebuilt by counting each cube in the reloaded robot. For example,
    /// cubes with ids 7, 7 and 9 give {7: 2, 9: 1}.
    /// </summary>
    private void OnCubesSunk(uint slotIndex)
    {
        IServiceRequest request = ServiceRequestFactory.Create<ILoadSlotRobotRequest, LoadSlotRobotData>(new LoadSlotRobotData(slotIndex, true)).SetAnswer(new ServiceAnswer<SlotRobotData>(new Action<SlotRobotData>((SlotRobotData result) =>
        {
            GarageSlotDependency slot = slots[(int)result.slot];
            slot.sunkCubes = new Dictionary<uint, uint>();
            uint cubeId;
            foreach (GarageSlotCube cube in result.robot.GetCubeList().GetCubes())
            {
                cubeId = cube.cubeId;
                if (!slot.sunkCubes.ContainsKey(cubeId))
                {
                    slot.sunkCubes[cubeId] = 0;
                }
                slot.sunkCubes[cubeId]++;
            }
            UpdateMegaSeatFlag(slot);
            GetGarageView().SetCurrentGarageData(result.slot, slot);
        }), new Action<ServiceBehaviour>(HandleServiceError)));
        request.Execute();
    }
    private void OnScreenChanged(GuiScreens screen)
    {
        // Only the Garage screen shown while loading sets the reopen flag. Close clears it after
        // using it.
        if (screen == GuiScreens.Garage && IsOpen())
        {
            reopenGarageOnClose = true;
        }
    }
    /// <summary>
    /// In rental mode the display name comes from the rental record, otherwise from the purchased
    /// slot entry.
    /// </summary>
    private string GetCurrentSlotName()
    {
        if (IsRentalMode)
        {
            return RentalRepository.GetRecord(RentalSlotIndex).GetDisplayName();
        }
        return slots[(int)PurchasedSlotIndex].name;
    }
    /// <summary>
    /// A purchased slot's bay number is its own index. A rental uses the bay stored in its record.
    /// </summary>
    private uint GetCurrentBayNumber()
    {
        if (IsRentalMode)
        {
            return RentalRepository.GetRecord(RentalSlotIndex).GetBayNumber();
        }
        return PurchasedSlotIndex;
    }
    private void UpdateMegaSeatFlag(GarageSlotDependency slot)
    {
        // The flag is reset first, so it ends true only if some cube passes both cube rules.
        // The loop stops at the first match.
        slot.hasMegaSeat = false;
        foreach (KeyValuePair<uint, uint> cube in slot.sunkCubes)
        {
            if (CubeRules.IsMegaBotCube(cube.Key) && CubeRules.IsDriverSeat(cube.Key))
            {
                slot.hasMegaSeat = true;
                break;
            }
        }
    }
    /// <summary>
    /// Close balances the Open in SaveSelectedSlot. slotSelected is raised only for purchased
    /// slots.
    /// </summary>
    private void OnSlotSelectionSaved(SlotSelectionData selection)
    {
        Close();
        if (IsRentalMode)
        {
            GetGarageView().ShowRentalGarage(RentalSlotIndex, RentalRepository.GetRecord(RentalSlotIndex));
        }
        else
        {
            GetGarageView().SetCurrentGarageData(PurchasedSlotIndex, slots[(int)PurchasedSlotIndex]);
            slotSelected(slots[(int)PurchasedSlotIndex]);
        }
    }
    /// <summary>
    /// Both requests are started together, and either may answer first.
    /// </summary>
    private void OnCubeTypesLoaded()
    {
        LoadGarageData();
        LoadSlotPrice();
    }
    /// <summary>
    /// purchaseFlow and slotCommands exist only after this has run, and the view gets the new-slot
    /// price here.
    /// </summary>
    private void InitialiseGarageView()
    {
        Close();
        GetGarageView().BuildSlots(slots, RentalRepository.GetRecordsById(), PurchasedSlotIndex, RentalSlotIndex, IsRentalMode, newSlotPrice);
        nameChanged(GetCurrentSlotName());
        GetPropActivator().SetGarageNameAndBay(GetCurrentSlotName(), GetCurrentBayNumber(), IsRentalMode);
        purchaseFlow = new IPurchaseFlow(GetGarageView(), DependencyContainer);
        slotCommands = new IGarageSlotCommands(GetGarageView(), DependencyContainer);
        GetGarageView().SetNewGarageSlotPrice(newSlotPrice);
        purchaseFlow.SetPrice(newSlotPrice);
        RefreshGarageExtras();
    }
    /// <summary>
    /// Clears the buying flag before notifying, so listeners see IsBuyingSlot as false.
    /// </summary>
    private void OnSlotPurchased()
    {
        isBuyingSlot = false;
        purchaseCompleted();
        slotSelected(slots[(int)PurchasedSlotIndex]);
    }
    /// <summary>
    /// Listeners are told first, then Close balances the Open from the leave call, the cube totals
    /// are recounted and the hangar robot is rebuilt.
    /// </summary>
    private void OnGarageSlotLeft()
    {
        slotPurchaseFinished();
        Close();
        ReloadCubeCounts();
        CommandRunner.CreateCommand<BuildHangarRobotCommand>().Execute();
    }
}
