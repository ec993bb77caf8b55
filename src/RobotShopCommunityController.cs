/*
 * Runs the shop's paged community robot list. Pages of 100 come from a RobotShopListRequest built
 * from the shared paging state. Each page is merged into one list without repeating a robot id and
 * tagged with rental and level data before the list view shows it. Preview and rent actions from
 * the list view and model view index into that list. OnDependenciesInjected wires service
 * callbacks, and both Bind methods must run before any page arrives, since OnPageLoaded uses both
 * views. Each NotifyLoading is paired with a NotifyLoadingDone on success or in OnServiceError.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Svelto.ServiceLayer;
using Wintellect.PowerCollections;

internal sealed class RobotShopCommunityController : CollectorBase
  {
    /// <summary>
    /// Accumulates every loaded page in arrival order. The indices the list view reports for
    /// preview and rent are positions in this list.
    /// </summary>
    private BigList<RentalSlotData> robots;
    /// <summary>
    /// Robot ids already in robots, so a robot returned again on a later page is not added twice.
    /// </summary>
    private Set<uint> loadedRobotIds;
    /// <summary>
    /// Set once a page returns fewer than 100 robots. While it is false the list view offers more
    /// robots.
    /// </summary>
    private bool reachedLastPage;
    /// <summary>
    /// Position in robots of the robot the model view rents. It is set by a list preview or by a
    /// pending preview that is found in the list.
    /// </summary>
    private uint selectedIndex;
    /// <summary>
    /// Starts at 0 and changes only through the player-level callback. Robots are unlocked against
    /// it as pages load.
    /// </summary>
    private uint currentPlayerLevel;
    private Mothership.RobotShopCommunityListView communityListView;
    private Mothership.RobotShopModelView modelView;
    /// <summary>
    /// Robot stored by the rent service callback and previewed after the next page loads, then
    /// cleared.
    /// </summary>
    private RentalSlotData pendingPreviewRobot;
    private Svelto.ServiceLayer.IServiceRequestFactory requestFactory;
    private RobotShopDataService robotData;
    private IPlayerLevel playerLevel;
    private RobotShopTransactionService transactions;
    private RobotRentService rentService;
    private Mothership.RobotShopLoadingPresenter loading;
    private IThumbnailLoader thumbnailLoader;
    /// <summary>
    /// Shared by every list request. ResetAndLoad sets its page to 1 and page size to 100,
    /// LoadNextPage advances the page, and OnTierChanged sets its tier.
    /// </summary>
    private PagingState paging = new PagingState(1);

    [Svelto.IoC.Inject]
    internal Svelto.ServiceLayer.IServiceRequestFactory RequestFactory
    {
      private get
      {
        return this.requestFactory;
      }
      set
      {
        this.requestFactory = value;
      }
    }

    [Svelto.IoC.Inject]
    internal RobotShopDataService RobotData
    {
      private get
      {
        return this.robotData;
      }
      set
      {
        this.robotData = value;
      }
    }

    [Svelto.IoC.Inject]
    internal IPlayerLevel PlayerLevel
    {
      get
      {
        return this.playerLevel;
      }
      set
      {
        this.playerLevel = value;
      }
    }

    [Svelto.IoC.Inject]
    internal RobotShopTransactionService Transactions
    {
      private get
      {
        return this.transactions;
      }
      set
      {
        this.transactions = value;
      }
    }

    [Svelto.IoC.Inject]
    internal RobotRentService RentService
    {
      private get
      {
        return this.rentService;
      }
      set
      {
        this.rentService = value;
      }
    }

    [Svelto.IoC.Inject]
    internal Mothership.RobotShopLoadingPresenter Loading
    {
      private get
      {
        return this.loading;
      }
      set
      {
        this.loading = value;
      }
    }

    [Svelto.IoC.Inject]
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

    public void OnDependenciesInjected()
    {
      // The callback passed to xhx starts a full load. The one passed to xhz stores a robot to
      // preview once the next page arrives.
      this.PlayerLevel.OnPlayerLevelChanged(new Action<uint>(this.OnPlayerLevelChanged));
      this.RentService.xhx(() => this.StartLoading());
      this.RentService.xhz(robot => this.pendingPreviewRobot = robot);
      // A completed rental reloads the rental records first and rebuilds the list only after that,
      // so the rented flags are current.
      this.RobotData.AddRentalCompletedListener((robot, level) => this.Transactions.ReloadRentals(new Action(this.Reload)));
    }

    public void BindCommunityView(Mothership.RobotShopCommunityListView view)
    {
      this.communityListView = view;
      this.communityListView.OnRobotPreviewEvent += index =>
      {
        // The index is stored before previewing, so a later rent from the model view acts on this
        // robot.
        this.selectedIndex = index;
        this.PreviewRobot(this.robots[(int) this.selectedIndex]);
      };
      this.communityListView.OnRobotRentEvent += new Action<uint>(this.RentRobot);
      this.communityListView.OnTierValueUpdatedEvent += new Action<int>(this.OnTierChanged);
      this.communityListView.OnUpdatePressedEvent += new Action(this.Reload);
      this.communityListView.ShowMoreEvent += new Action(this.LoadNextPage);
    }

    public void BindModelView(Mothership.RobotShopModelView view)
    {
      this.modelView = view;
      this.modelView.OnRentRobotRequestedEvent += new Action(this.OnRentRequested);
    }

    private void StartLoading()
    {
      // The list reset and first page request run in the rentals-loaded callback, so rental status
      // is known before any page is tagged.
      this.Loading.NotifyLoading();
      this.Transactions.AddRentalsLoadedListener(new Action(this.ResetAndLoad));
      this.Transactions.LoadRentals();
    }

    private void OnServiceError(ServiceBehaviour behaviour)
    {
      // Clears the loading indicator before the error window opens, for failed page and preview
      // requests alike.
      this.Loading.NotifyLoadingDone();
      ErrorWindow.ShowStandardErrorWindow(behaviour);
    }

    private void ResetAndLoad()
    {
      this.robots = new BigList<RentalSlotData>();
      this.loadedRobotIds = new Set<uint>();
      this.reachedLastPage = false;
      this.paging.SetPage(1);
      // This size must match the threshold of 100 in OnPageLoaded, which decides the last page.
      this.paging.SetPageSize(100);
      this.RequestPage();
    }

    public void LoadNextPage()
    {
      // Keeps robots as they are and adds to them, unlike ResetAndLoad.
      this.paging.SetPage(this.paging.GetPage() + 1);
      this.Loading.NotifyLoading();
      this.RequestPage();
    }

    private void RequestPage()
    {
      // Built from the current paging state. The answer goes to OnPageLoaded or OnServiceError.
      RobotShopListRequest request = this.RequestFactory.Create<RobotShopListRequest, PagingState>(this.paging);
      request.SetAnswer(new ServiceAnswer<RobotShopListResponse>(new Action<RobotShopListResponse>(this.OnPageLoaded), new Action<ServiceBehaviour>(this.OnServiceError)));
      request.Execute();
    }

    private void OnPageLoaded(RobotShopListResponse response)
    {
      List<RentalSlotData> page = response.robots;
      // For example, with 250 robots the pages bring 100, 100 and 50, and only the third sets the
      // flag. If the last page holds exactly 100, one more request returns an empty page.
      if (page.Count < 100)
        this.reachedLastPage = true;
      for (int index = 0; index < page.Count; ++index)
      {
        RentalSlotData robot = page[index];
        if (!this.loadedRobotIds.Contains(robot.GetRobotId()))
        {
          // Each new robot is tagged before it joins the list. The IsRented result goes to uaf,
          // with its out value in robot.tzf, and uad gets whether gwx() is at most the current
          // player level. For example, gwx() of 4 at level 5 passes true.
          robot.uaf(this.Transactions.IsRented(robot.GetRobotId(), out robot.tzf));
          robot.uad(robot.gwx() <= this.currentPlayerLevel);
          this.loadedRobotIds.Add(robot.GetRobotId());
          this.robots.Add(robot);
        }
      }
      this.communityListView.ShowRobots(this.robots, !this.reachedLastPage);
      this.Loading.NotifyLoadingDone();
      if (this.pendingPreviewRobot != null)
      {
        // The robot previewed becomes the selected one, so the model view's rent button rents it.
        for (int index = 0; index < this.robots.Count; ++index)
        {
          // The loop does not stop at a match, so the last match wins. With no match,
          // selectedIndex keeps its old value.
          if (this.robots[index].GetRobotId() == this.pendingPreviewRobot.GetRobotId())
            this.selectedIndex = (uint) index;
        }
        this.PreviewRobot(this.pendingPreviewRobot);
        this.pendingPreviewRobot = null;
      }
      // Refreshes the open model view with the selected robot. A reload starts again at page 1,
      // so pages are loaded until the list reaches the selected index again.
      if (!this.modelView.gameObject.activeSelf)
        return;
      // For example, if index 150 was selected and a reload has brought back 100 robots, the next
      // page is requested. That page returns here, and this repeats until 150 is in range or the
      // last page is reached.
      if ((int) this.selectedIndex >= this.robots.Count)
      {
        if (!this.reachedLastPage)
          this.LoadNextPage();
        // Past the last page with the index still out of range, the model view is left without a
        // refresh.
        return;
      }
      this.modelView.ShowCommunityRobot(this.robots[(int) this.selectedIndex]);
    }

    private void OnThumbnailLoaded(RentalSlotData robot, Texture2D texture)
    {
      // A null robot is ignored, so a texture for a robot that is no longer there is dropped.
      if (robot == null)
        return;
      robot.GetListItem().DisplayTexture(texture);
    }

    private void PreviewRobot(RentalSlotData robot)
    {
      this.Loading.NotifyLoading();
      RobotPreviewRequest request = this.RequestFactory.Create<RobotPreviewRequest, uint>(robot.GetRobotId());
      // The robot is captured in the lambda, so the preview response is shown for the robot it was
      // requested for, even if the selection changes meanwhile.
      request.SetAnswer(new ServiceAnswer<RawDataHolder>((Action<RawDataHolder>) (data => this.ShowRobotPreview(robot, data)), new Action<ServiceBehaviour>(this.OnServiceError)));
      request.Execute();
    }

    private void RentRobot(uint index)
    {
      RentalSlotData robot = this.robots[(int) index];
      // The transaction type is Rent when uac() is true and Locked otherwise. The transaction
      // service decides what to do from it.
      RobotRentTransaction transaction = new RobotRentTransaction(robot.uac() ? Mothership.RobotShopTransactionType.Rent : Mothership.RobotShopTransactionType.Locked, (RobotShopRobotData) robot);
      this.RobotData.BeginTransaction(transaction);
    }

    private void ShowRobotPreview(RentalSlotData robot, RawDataHolder data)
    {
      // The raw model data, display name and tier text go to xib before the model view shows the
      // robot.
      this.RentService.xib(data.data, robot.GetDisplayName(), RobotDataRules.GetTierText(robot.GetTier()));
      this.modelView.ShowCommunityRobot(robot);
      this.Loading.NotifyLoadingDone();
    }

    private void OnTierChanged(int tier)
    {
      // Choosing the tier that is already set reloads nothing.
      if (tier == this.paging.GetTier())
        return;
      this.paging.SetTier(tier);
      this.Reload();
    }

    private void Reload()
    {
      // Shows the loading indicator first, since ResetAndLoad itself does not.
      this.Loading.NotifyLoading();
      this.ResetAndLoad();
    }

    private void OnPlayerLevelChanged(uint level)
    {
      this.currentPlayerLevel = level;
    }

    private void OnRentRequested()
    {
      // Rents the robot at the last selected position.
      this.RentRobot(this.selectedIndex);
    }
  }
