/*
 * Sets up the hangar's dependency container and wires the hangar's views and presenters in code.
 * The constructor runs the bindings before the builds, because the builds resolve the bound
 * interfaces. When the Unity context starts, error windows are set up, the rental records are
 * loaded and a coroutine signals the framework at the end of that frame. The same notifier later
 * carries the shutdown signal. Each MonoBehaviour added to the context afterwards is injected from
 * the same container.
 */
using System.Collections;
using Mothership;
using Svelto.Context;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.IoC.Extensions.Context;
using Svelto.ServiceLayer;
using Svelto.Tasks;
using UnityEngine;

/// <summary>
/// Composition root for the hangar. The constructor binds the garage's services and builds the
/// hangar's objects as its scene holds them; the framework starts once they have all started.
/// </summary>
public class MainHangar : ICompositionRoot, IUnityContextHierarchyChangedListener
{
	/// <summary>
	/// The container and this root share this notifier, so the framework signals sent here reach
	/// what the container builds.
	/// </summary>
	readonly IContextNotifer _contextNotifier = new SvelteContextNotifer();
	readonly IContainer _container;
	readonly HangarGameObjectFactory _gameObjectFactory;

	public MainHangar()
	{
		_container = new ContextContainer(_contextNotifier);
		// This one wrapper gets the prefabs registered below, is bound for injection and goes to
		// ErrorWindow.
		_gameObjectFactory = new HangarGameObjectFactory(new GameObjectFactory(this));
		// The order matters: BuildGameObjects would fail to resolve these interfaces if it ran
		// first.
		SetUpContainerForContext();
		BuildGameObjects();
	}

	void SetUpContainerForContext()
	{
		// The already-built factory instance is bound, so everything injected with it sees the
		// prefabs added later.
		_container.Bind<IGameObjectFactory>().AsSingle<IGameObjectFactory>(_gameObjectFactory);
		_container.Bind<IServiceRequestFactory>().AsSingle<HangarServiceRequestFactory>();
		_container.Bind<DamageArea>().AsSingle<DamageAreaService>();
		_container.Bind<CommandFactory>().AsSingle<MachineCommandFactory>();
		_container.Bind<CubeEventHub>().AsSingle<HangarCubeEventHub>();
		_container.Bind<ITierData>().AsSingle<TierDataService>();
		_container.Bind<IGarageDataStore>().AsSingle<GarageDataStore>();
		_container.Bind<ICubeCountService>().AsSingle<CubeCountService>();
		_container.Bind<IRecordStore>().AsSingle<RentalRecordStore>();
		_container.Bind<IWallet>().AsSingle<PlayerWallet>();
		_container.Bind<IThumbnailLoader>().AsSingle<ThumbnailLoader>();
		_container.Bind<IInteractionBlocker>().AsSingle<InteractionBlocker>();
		_container.Bind<IEditorCubeFactory>().AsSingle<EditorCubeFactory>();
		_container.Bind<IPlayerLevel>().AsSingle<ArmouryService>();
	}

	/// <summary>
	/// The garage controller is built first, so it waits for the framework's start; the views then
	/// report to it as they are injected.
	/// </summary>
	void BuildGameObjects()
	{
		GarageController garage = _container.Build<GarageController>();
		// BuildHangarRobot then runs on each garage-loaded notification.
		garage.AddGarageLoadedListener(BuildHangarRobot);
		_container.Build<GaragePresenter>().GarageState = garage;
		_container.Build<BuildModePresenter>().RegisterPauseListeners(new ScoreBaseView[] { _container.Build<GaragePresenter>(), _container.Build<TechTreePresenter>(), _container.Build<WelcomeScreenPresenter>(), _container.Build<LastBattleScoreView>() });

		GameObject loadingScreen = new GameObject(StringPool.GetString(-685631592));
		loadingScreen.AddComponent<GenericLoadingScreen>();
		_gameObjectFactory.AddPrefab(loadingScreen.name, loadingScreen);
		// The same loading-screen object is registered under both names, so a lookup by either
		// name gets it.
		_gameObjectFactory.AddPrefab("LoadingScreen", loadingScreen);

		MothershipPropActivator props = new GameObject("MothershipProps").AddComponent<MothershipPropActivator>();
		// The same props activator is handed to the robot shop presenter further down.
		garage.SetPropActivator(props);

		GameObject garageView = new GameObject("GarageView");
		garageView.AddComponent<UIToggleLabelGroup>();
		GarageView view = garageView.AddComponent<GarageView>();
		AddSlotTemplate(view.garageSlotObject);
		AddSlotTemplate(view.rentalSlotObject);
		view.buyNewGarageSlotObject.AddComponent<NewGarageButton>().newGaragePriceLabel = new UILabel[] { AddLabel(view.buyNewGarageSlotObject, "newGaragePriceLabel") };
		view.buyRentalSlotObject.AddComponent<RandomRentalSlot>().rentalPriceLabels = new UILabel[] { AddLabel(view.buyRentalSlotObject, "rentalPriceLabel") };
		// Passing false keeps the label's local position, rotation and scale under its new parent.
		view.garageSlotCostLabel.transform.SetParent(view.confirmDialog.transform, false);
		AddLabel(view.notEnoughMoneyDialog.gameObject, "notEnoughMoneyLabel").text = view.notEnoughMoneyDialog.name;
		view.robotNameInput.gameObject.AddComponent<RobotNameInput>().view = view;
		// The templates and buy buttons start hidden.
		view.rentalSlotObject.SetActive(false);
		view.buyNewGarageSlotObject.SetActive(false);
		view.buyRentalSlotObject.SetActive(false);
		// The view is injected last, once its children carry their components.
		_container.Inject(view);

		RobotShopTransactionView transactionView = new GameObject("RobotShopTransactionView").AddComponent<RobotShopTransactionView>();
		transactionView.rentalExpiredDialog.RenewBtn.AddComponent<UIButton>();
		transactionView.rentalExpiredDialog.BuyBtn.AddComponent<UIButton>();
		// Every dialog is closed before the view is injected.
		transactionView.CloseAllDialogs();
		_container.Inject(transactionView);
		RobotShopDataService transactions = _container.Build<RobotShopDataService>();
		transactions.AddDeleteCompletedListener(ReloadGarage);
		// A delegate with no parameter list fits any listener signature, so whatever the purchase
		// and rental events pass is dropped.
		transactions.AddPurchaseCompletedListener(delegate { ReloadGarage(); });
		transactions.AddRentalCompletedListener(delegate { ReloadGarage(); });

		RobotShopPresenter robotShop = _container.Build<RobotShopPresenter>();
		_container.Build<BuildModePresenter>().RegisterPauseListeners(new ScoreBaseView[] { robotShop });
		robotShop.SetPropActivator(props);
		props.robotShopNameLabel.transform.SetParent(props.robotShopProp.transform, false);
		props.robotShopUserLabel.transform.SetParent(props.robotShopProp.transform, false);
		// The shop labels are moved under the shop prop first, so hiding the prop hides them too.
		props.robotShopProp.SetActive(false);
		RobotShopMainView robotShopView = new GameObject("RobotShopMainView").AddComponent<RobotShopMainView>();
		robotShopView.modelView.communityHireButton.gameObject.AddComponent<UIGenericButtonBroadcaster>().buttonType = ButtonType.BeginBuyRobot;
		// Hire and re-hire both broadcast the same BeginBuyRobot button type.
		robotShopView.modelView.communityReHireButton.gameObject.AddComponent<UIGenericButtonBroadcaster>().buttonType = ButtonType.BeginBuyRobot;
		GameObject communityList = new GameObject("RobotShopCommunityListView");
		communityList.transform.SetParent(robotShopView.showroomView.transform, false);
		RobotShopPopUpView popUp = new GameObject("RobotShopPopUpView").AddComponent<RobotShopPopUpView>();
		popUp.transform.SetParent(robotShopView.transform, false);
		_container.Inject(robotShopView);
		_container.Inject(robotShopView.modelView);
		// The community list's component is added only after its object is parented under the
		// showroom.
		_container.Inject(communityList.AddComponent<RobotShopCommunityListView>());
		_container.Inject(popUp.communityItemView);
		_container.Inject(popUp.fastTrackItemView);
		// The shop is hidden only after it and its child views are injected.
		robotShopView.Hide();
		GuiScreenButton robotShopButton = new GameObject("RobotShopButton").AddComponent<GuiScreenButton>();
		// Each screen button gets its screen before injection.
		robotShopButton.screen = GuiScreens.RobotShop;
		_container.Inject(robotShopButton);

		GuiScreenButton garageButton = new GameObject("GarageButton").AddComponent<GuiScreenButton>();
		garageButton.screen = GuiScreens.Garage;
		_container.Inject(garageButton);

		TechTreeLayout techTree = new GameObject("TechTree").AddComponent<TechTreeLayout>();
		TechTreeCubeButton cube = techTree.cubeButton;
		// Each of the five state objects starts hidden and gets a TechTreeItemState; only the
		// unlockable state also broadcasts button presses.
		foreach (GameObject state in new GameObject[] { cube.unlockableState, cube.lockedState, cube.nonPremiumState, cube.purchasedState, cube.playerLevelLockedState })
		{
			state.SetActive(false);
			state.AddComponent<TechTreeItemState>();
		}
		cube.unlockableState.AddComponent<UIGenericButtonBroadcaster>();
		// The template cube button stays inactive.
		cube.gameObject.SetActive(false);
		_container.Inject(techTree);
		_container.Inject(techTree.gameObject.AddComponent<TechTree>());
		GuiScreenButton techTreeButton = new GameObject("TechTreeButton").AddComponent<GuiScreenButton>();
		techTreeButton.screen = GuiScreens.TechTree;
		_container.Inject(techTreeButton);

		_container.Inject(new GameObject("WelcomeScreen").AddComponent<WelcomeScreen>());
		_container.Build<RewardSlotPresenter>();
		LastBattleScoreView lastBattleScore = _container.Build<LastBattleScoreView>();
		lastBattleScore.RangeWidget = new GameObject("LastBattleScore").AddComponent<RangeUpWidget>();
		// The widget and the shown listener are set before the score is requested.
		lastBattleScore.AddShown(lastBattleScore.RefreshScoreView);
		lastBattleScore.RequestScore();
	}

	/// <summary>
	/// The hangar shows the robot of the selected bay; the garage builds it again whenever it
	/// changes bays.
	/// </summary>
	void BuildHangarRobot()
	{
		// CommandFactory is bound to MachineCommandFactory, so the command comes out injected
		// before Execute.
		_container.Build<CommandFactory>().CreateCommand<BuildHangarRobotCommand>().Execute();
	}

	/// <summary>
	/// A deleted, bought or new rental and a bought robot change the bays: the garage loads its
	/// data and the rentals again, then rebuilds its view.
	/// </summary>
	void ReloadGarage()
	{
		GarageController garage = _container.Build<GarageController>();
		// The steps run in sequence: garage data loads, then its callback reloads the rentals, and
		// only then does the garage view refresh.
		garage.LoadGarageDataThen(delegate { _container.Build<RobotShopTransactionService>().ReloadRentals(garage.RefreshGarageView); });
	}

	/// <summary>
	/// A bay's tile toggles through the button on its broadcaster's toggle object.
	/// </summary>
	static void AddSlotTemplate(GameObject template)
	{
		GarageSlot slot = template.AddComponent<GarageSlot>();
		// The button goes on the broadcaster's toggle object, not on the template itself.
		slot.buttonBroadcaster.toggleObject.AddComponent<UIButton>();
	}

	static UILabel AddLabel(GameObject parent, string name)
	{
		GameObject label = new GameObject(name);
		// The new label keeps its local transform values under the parent.
		label.transform.SetParent(parent.transform, false);
		return label.AddComponent<UILabel>();
	}

	public void OnContextInitialized()
	{
		ErrorWindow.Init(_gameObjectFactory);
		// The records are loaded when the context starts, before the framework is signalled.
		_container.Build<IRecordStore>().LoadRecords();
		TaskRunner.Instance.Run(StartFrameworkAfterScene());
	}

	/// <summary>
	/// The scene's objects start during the first frame, after the context; the framework starts
	/// at the end of that frame, so the garage finds its views started.
	/// </summary>
	IEnumerator StartFrameworkAfterScene()
	{
		// The coroutine resumes only after the current frame has finished rendering.
		yield return new WaitForEndOfFrame();
		_contextNotifier.NotifyFrameworkInitialized();
	}

	public void OnContextDestroyed()
	{
		// Shutdown goes through the same notifier that carried the start signal.
		_contextNotifier.NotifyFrameworkDeinitialized();
	}

	public void OnMonobehaviourAdded(MonoBehaviour component)
	{
		// Components that appear after setup get their dependencies from this container.
		_container.Inject(component);
	}

	public void OnMonobehaviourRemoved(MonoBehaviour component)
	{
	}
}
