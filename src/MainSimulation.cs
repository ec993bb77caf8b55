/*
 * Sets up a battle by building an IoC container, binding services for online or offline play and
 * for the current game mode, and then wiring the resolved objects into a ticker and an
 * entity-system engines root. The constructor runs a fixed chain of steps: base bindings, subclass
 * bindings, world and cube bindings, tickables, engines, and finally services that are built early
 * plus the game-start hook. Each step resolves objects bound by the steps before it, so the order
 * matters. When the context later reports that it is initialized or destroyed, the stored notifier
 * fans that out to the listeners collected during setup. Subclasses add their own pause-menu and
 * cheat bindings and spawn the scene objects.
 */
using System;
using Simulation;
using Simulation.Pit;
using Svelto.Context;
using Svelto.ES;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.IoC.Extensions.Context;
using Svelto.ServiceLayer;
using Svelto.Ticker;
using UnityEngine;

/// <summary>
/// Subclasses provide the two abstract members. Both are called from this base type:
/// SetUpContainerForContext during the base constructor, before a subclass constructor body runs,
/// and BuildGameObjects from OnContextInitialized.
/// </summary>
public abstract class MainSimulation : IEntitySystemContext, ICompositionRoot, IUnityContextHierarchyChangedListener
{
	/// <summary>
	/// Protected so that subclass BuildGameObjects can spawn scene objects through it. It is
	/// created in SetupInSimulation with this context passed in, and it is also bound into the
	/// container as IGameObjectFactory.
	/// </summary>
	protected IGameObjectFactory _gameObjectFactory;
	/// <summary>
	/// One ticker is shared by the whole battle. It is bound as ITicker and then filled by
	/// RegisterTickables and BuildAllEngines through Add and AddPhysic.
	/// </summary>
	private ITicker _simulationEntitiesTicker;

	/// <summary>
	/// Collects framework initialization and destruction listeners during construction.
	/// OnContextInitialized and OnContextDestroyed fire them.
	/// </summary>
	readonly IContextNotifer _contextNotifier = new SvelteContextNotifer();
	/// <summary>
	/// Read once in InitSetupInEnvironment, before any binding. It gates the event, player-info and
	/// run-time collector services, which are bound and built only for the Normal and Ranked online
	/// modes.
	/// </summary>
	bool _record;
	PerformanceControllerRoot _performanceControllerRoot;
	/// <summary>
	/// _OWTimeCollector and _serverRPCManager are assigned only in the online branch of
	/// SetupInSimulation, so they stay null offline.
	/// </summary>
	OWRunTimeDataCalculator _OWTimeCollector;
	ServerRpcManager _serverRPCManager;
	LayerManager _layersManager;
	/// <summary>
	/// _entitiesManager, _cachedWeaponData and _layersManager are assigned only in the online
	/// branch of BuildAllEngines. _cachePopulationManager is assigned only for Normal and Ranked.
	/// </summary>
	EntitiesManager _entitiesManager;
	CachedWeaponData _cachedWeaponData;
	CachePopulationManager _cachePopulationManager;
	IContainer _context;
	IEnginesRoot _enginesRoot;

	/// <summary>
	/// Called inside the base constructor after the base bindings. Offline, this is the only place
	/// shown that binds IPauseMenuController, and BuildAllEngines resolves that interface, so an
	/// override must bind it.
	/// </summary>
	public abstract void SetUpContainerForContext();
	/// <summary>
	/// Runs at the end of setup in OnContextInitialized, after the initialization listeners fire,
	/// after the resource cache loads and after the error window is set up.
	/// </summary>
	public abstract void BuildGameObjects();

	/// <summary>
	/// Every step below depends on bindings made by the earlier ones. For example,
	/// RegisterTickables builds objects bound in SetupInSimulation and SetupWorldAndCubeFactories,
	/// and BuildAllEngines resolves IPauseMenuController from SetUpContainerForContext. Moving a
	/// call earlier can leave a Build call without its binding.
	/// </summary>
	public MainSimulation()
	{
		// Runs before the container exists. It prepares the cube type categories and the
		// main-thread dispatcher, and it reads _record, which later binding branches check.
		InitSetupInEnvironment();

		SetupInSimulation();

		SetUpContainerForContext();

		SetupWorldAndCubeFactories();

		RegisterTickables();

		BuildAllEngines();

		// Builds services that must exist before play starts and registers OnGameReady with the
		// start gate bound for this mode.
		MainSimulationAfterContextDefaults();

		CallSynchronousInitOnComponents();
	}
	
	/// <summary>
	/// Stays null until SetupInSimulation calls SetContext. Every binding and Build call goes
	/// through this property.
	/// </summary>
	public IContainer container
	{
		get { return _context; }
	}

	void SetContext(IContainer container)
	{
		_context = container;
	}

	/// <summary>
	/// Stays null until BuildAllEngines runs, so AddComponent, RemoveComponent and the
	/// MonoBehaviour callbacks need construction to have finished.
	/// </summary>
	public IEnginesRoot enginesRoot
	{
		get { return _enginesRoot; }
	}

	void SetEnginesRoot(IEnginesRoot enginesRoot)
	{
		_enginesRoot = enginesRoot;
	}

	void InitSetupInEnvironment()
	{
		CubeTypeComparisonExtensions.InitCubeTypesCategories();
		MainThreadCaller.Init();
		// Sets _record from the presence of a pooled configuration key.
		_record = Config.IsSet(StringPool.GetString(-685586849));
	}

	void CallSynchronousInitOnComponents()
	{
		TimeStopManager.Init();
	}

	/// <summary>
	/// Creates the container, the game object factory and the ticker, and then binds most services.
	/// Mode-specific bindings come from BattleFlags: the online branches pick per-game-mode sets,
	/// and the offline branch binds local relays, offline leaderboards and a single-player start
	/// gate. Bindings placed outside the branches apply in every mode.
	/// </summary>
	void SetupInSimulation()
	{
		SetContext(new ContextContainer(_contextNotifier));
		
		_gameObjectFactory = new GameObjectFactory(this);
		_simulationEntitiesTicker = new GameObjectTicker();

		container.Bind<IMonoBehaviourFactory>().AsSingle<MonoBehaviourFactory>(new MonoBehaviourFactory(this));
		container.Bind<IGameObjectFactory>().AsSingle<IGameObjectFactory>(_gameObjectFactory);

		// The request factory chosen here is later passed to ServiceRequestFlow in
		// BuildAllEngines, so online and offline play send requests through different
		// implementations.
		if (BattleFlags.IsOnline())
		{
			container.Bind<IServiceRequestFactory>().AsSingle<OnlineServiceRequestFactory>();
		}
		else
		{
			container.Bind<IServiceRequestFactory>().AsSingle<SPServiceRequestFactory>();
		}

		// Binds this instance as IEntitySystemContext, so injected objects resolve the same
		// context that owns the engines root.
		container.Bind<IEntitySystemContext>().AsSingle<MainSimulation>(this);
		container.Bind<ITicker>().AsSingle<ITicker>(_simulationEntitiesTicker);
		container.Bind<ICubeCatalog>().AsSingle<CubeCatalog>();
		container.Bind<DamageArea>().AsSingle<DamageAreaService>();
		container.Bind<ISimulationCubeFactory>().AsSingle<SimulationCubeFactory>();
		container.Bind<ICursorMode>().AsSingle<CursorModeController>();
		container.Bind<CommandFactory>().AsSingle<MachineCommandFactory>();
		container.Bind<IDispatchWorldSwitching>().AsSingle<BattleFlags>();
		container.Bind<IPlayerLevel>().AsSingle<ArmouryService>();
		container.Bind<IPlayerLevelData>().AsSingle<PlayerLevelData>();
		container.Bind<ITierData>().AsSingle<TierData>();

		container.Bind<ITeleportCooldownController>().AsSingle<TeleportCooldownController>();
		container.Bind<IMachineTeleportAudio>().AsSingle<MachineTeleportAudioFabric>(); 
		container.Bind<IGroundModel>().AsSingle<GroundModel>();
		container.Bind<ITotalRPEarned>().AsSingle<TotalRpEarnedTracker>();
		container.Bind<IPlayerLevelAdvancementController>().AsSingle<PlayerLevelAdvancementController>();
		container.Bind<ConfigProvider>().AsSingle<ServiceRequestRegistry>();
		// ItemDataSource and ItemRepository are both mapped to LoadedItemList.
		container.Bind<ItemDataSource>().AsSingle<LoadedItemList>();
		container.Bind<ItemRepository>().AsSingle<LoadedItemList>();

		container.Bind<IEnergyModel>().AsSingle<EnergyModel>();
		container.Bind<ITeamSetup>().AsSingle<TeamSetup>();
		container.Bind<IInputModeComponent>().AsSingle<InputModeComponent>();
		container.Bind<ICameraModeComponent>().AsSingle<CameraModeComponent>();
		
		container.Bind<IModeSwitchInput>().AsSingle<MapModeComponent>();
		container.Bind<IPhotoModeComponent>().AsSingle<PhotoModeComponent>();
		
		container.Bind<IBattleStatsModeComponent>().AsSingle<BattleStatsModeComponent>();
		container.Bind<ISpectatorManager>().AsSingle<SpectatorManagerComponent>();

		container.BindSelf<CubePoolManager>();
		container.BindSelf<CubeCatalog>();
		container.BindSelf<HintManager>();
		container.BindSelf<CubeTypeAssetCatalog>();
		container.BindSelf<TurretAimingService>();
		container.BindSelf<ExplosionEffectService>();
		container.BindSelf<DamageDistributor>();
		container.BindSelf<DamageEventSource>();
		container.BindSelf<LootService>();
		container.BindSelf<ShieldVisualFactory>();
		container.BindSelf<SpawnEventSource>();
		container.BindSelf<ShieldEntityViewManager>();
		container.BindSelf<ProjectileHelper>();
		container.BindSelf<MemoryItemFactory>();
		container.BindSelf<GravityDeserializationService>();
		container.BindSelf<HandleSplitMachineSystem>();
		container.BindSelf<SmallAsteroidSpawnThresholdSystem>();
		container.BindSelf<MachineGroundMovementEntityFactory>();
		container.BindSelf<TowerService>();
		container.BindSelf<ProgressionService>();
		container.BindSelf<FirstMoveHintComponent>();
		container.BindSelf<TutorialHintComponent>();
		container.BindSelf<MachineFlyingMovementEntityFactory>();
		container.BindSelf<BattleFlags>();
		container.BindSelf<ToggleState>();
		container.BindSelf<BuildModePresenter>();
		container.BindSelf<CubeSelectionGameController>();
		container.BindSelf<MachineFactoryBehaviour>();
		container.BindSelf<MachineSupplyFactory>();
		container.BindSelf<EnergySystem>();
		container.BindSelf<MachineSlowDownLogic>();
		container.BindSelf<ScorePanelManager>();
		container.BindSelf<PatternCatalog>();
		container.BindSelf<PaintModeGameController>();
		container.BindSelf<TargetingSystem>();
		container.BindSelf<CubeRulesService>();
		container.BindSelf<GameObjectPool>();
		container.BindSelf<VisibleOnScreenManager>();
		container.BindSelf<RaycastSerializationService>();
		container.BindSelf<HitSoundManager>();
		container.BindSelf<FootStepSystem>();
		container.BindSelf<ExplosionFactory>();
		container.BindSelf<CubeScanDataItemFactory>();
		container.BindSelf<SelectionInfoFactory>();
		container.BindSelf<SelectedCubesFactory>();
		container.BindSelf<GenericCubeInfoFactory>();
		container.BindSelf<GenericFurnaceInfoFactory>();
		container.BindSelf<NetworkSelectionInfoFactory>();
		container.BindSelf<AnalyticsEngine>();
		container.BindSelf<WeaponErrorFeedbackHandler>();
		container.BindSelf<GameCamera>();
		container.BindSelf<PreviewManager>();
		container.BindSelf<ShotgunFiringFactory>();
		container.BindSelf<NetchanWeaponModeDecoder>();
		container.BindSelf<WeaponTest>();
		container.BindSelf<ShootingLogicTest>();
		container.BindSelf<BlockInputDataFactory>();
		container.BindSelf<RcController>();
		container.BindSelf<TouchInputDataFactory>();
		container.BindSelf<AdapterCollisionsSharedData>();
		container.BindSelf<PlayerDataViewDataSerializationService>();
		container.BindSelf<InputTickPackerSingleton>();
		container.BindSelf<KeyInputDataFactory>();
		container.BindSelf<PaintModeTypeObserver>();
		container.BindSelf<ProjectileEffectSpawner>();
		container.BindSelf<TargetEvents>();
		container.BindSelf<PlayerLifeEvents>();
		container.BindSelf<MotionTrail>();
		container.BindSelf<SoundEffectSpawnerRegistrar>();
		container.BindSelf<MachineEntityHandleService>();
		container.BindSelf<GroundHeight>();
		container.BindSelf<MachinesHeightObserver>();
		container.BindSelf<EntityEvents>();
		container.BindSelf<RewindViewportController>();
		container.BindSelf<AnalyticsPacker>();
		container.BindSelf<PerformanceControllerRoot>();
		container.BindSelf<GameState>();
		container.BindSelf<ReinforcementManager>();
		container.BindSelf<EnemyChallengeReinforcementManager>();
		container.BindSelf<DrillSerializationService>();
		container.BindSelf<BlockChassisManager>();
		container.BindSelf<EmoteEngine>();
		container.BindSelf<ProjectileExplosionMonitor>();
		container.BindSelf<MachineUnsafeBuildCheck>();
		container.BindSelf<IncomingFireDirectionView>();
		container.BindSelf<CubeHoverManager>();
		container.BindSelf<ColliderEntityProvider>();
		container.BindSelf<ScanAnimation>();
		container.BindSelf<OWPickupEffectsManager>();
		container.BindSelf<ReinforcementVisualFeedback>();
		container.BindSelf<ReinforcementAudioFeedback>();
		container.BindSelf<HUDPracticeHighScorePresenter>();
		container.BindSelf<HUDPracticeKillsPresenter>();
		container.BindSelf<WeaponEffectPlayer>();

		// Online bindings depend on the game mode. A mode not listed in the switch gets only the
		// shared online bindings that follow it.
		if (BattleFlags.IsOnline())
		{
			switch (BattleFlags.GetGameModeType())
			{
				case GameModeType.Normal:
				case GameModeType.Ranked:
					container.BindSelf<OverclockerGraphicalEffects>();
					container.BindSelf<CameraRaycastingService>();
					container.BindSelf<TeamBaseDestructionAudioTrigger>();
					container.BindSelf<FrustumCuller>();
					container.Bind<IPauseMenuController>().AsSingle<PauseMenuController_MP>();
					container.BindSelf<ZoomCalculator>();
					container.BindSelf<OcclusionRaycastService>();
					container.BindSelf<BombRibbonDropController>();
					container.BindSelf<MachineSpeedHUDController>();
					container.BindSelf<JumpCubeHUDController>();
					// The recording services are bound only when _record is set. RegisterTickables
					// and MainSimulationAfterContextDefaults build them under the same flag.
					if (_record)
					{
						container.BindSelf<EventSystem>();
						container.BindSelf<PlayerInfoReporter>();
						container.BindSelf<OWRunTimeDataCollector>();
					}
					container.BindSelf<GroundPresentationUpdateService>();
					container.BindSelf<ShopDataLoader>();
					container.BindSelf<OWPickupDisplayService>();
					container.BindSelf<StatsOwnerEliminatedSystem>();
					container.BindSelf<CubeScanFeedbackHandler>();
					container.BindSelf<RethrowingDropController>();
					container.BindSelf<GameEventHub>();
					container.BindSelf<TeamScoreEngine>();
					container.BindSelf<EnemyHUDFeedbackService>();
					container.BindSelf<BlockRepairDetectionSystem>();
					container.Bind<ObjectEvents>().AsSingle<GameEventRelay>();
					container.BindSelf<HardPointSystem>();
					container.Bind<IGameStartGate>().AsSingle<MultiplayerGameStartGate>();
					container.BindSelf<OWRunCollectedPackageHUD>();
					container.BindSelf<HUDScanParticleController>();
					container.BindSelf<OWHumanPlayerStats>();
					container.BindSelf<CollectableCubeManager>();
					container.BindSelf<OWRunClockBehaviour>();
					container.BindSelf<PowerUpStateController>();
					break;
				// Binds the same tail of services as Normal and Ranked, from block repair
				// detection through PowerUpStateController, and adds the single-player evaluation,
				// repair tracker and run clock system.
				case GameModeType.Challenge:
				case GameModeType.ClassicMode:
					container.BindSelf<EnemyBehaviourSPEvaluationService>();
					container.BindSelf<OWBlockRepairTracker>();
					container.BindSelf<OWRunClockSystem>();
					container.BindSelf<EnemyHUDFeedbackService>();
					container.BindSelf<BlockRepairDetectionSystem>();
					container.Bind<ObjectEvents>().AsSingle<GameEventRelay>();
					container.BindSelf<HardPointSystem>();
					container.Bind<IGameStartGate>().AsSingle<MultiplayerGameStartGate>();
					container.BindSelf<OWRunCollectedPackageHUD>();
					container.BindSelf<HUDScanParticleController>();
					container.BindSelf<OWHumanPlayerStats>();
					container.BindSelf<CollectableCubeManager>();
					container.BindSelf<OWRunClockBehaviour>();
					container.BindSelf<PowerUpStateController>();
					break;
				// Pit swaps in its own event relay, hard point system, cheat handler and start
				// gate. It binds none of the run HUD services, which fits BuildAllEngines adding
				// no mode engines for Pit.
				case GameModeType.Pit:
					container.BindSelf<FullHealGraphicalEffects>();
					container.BindSelf<DeathService>();
					container.BindSelf<PlayerDeathHandler>();
					container.BindSelf<PitLeaderGraphicalEffect>();
					container.BindSelf<PitLeaderCrownObserver>();
					container.BindSelf<PickUpCollectionEvaluationService>();
					container.Bind<ObjectEvents>().AsSingle<PitEventRelay>();
					container.Bind<HardPointSystem>().AsSingle<PitHardPointSystem>();
					container.Bind<CheatManager>().AsSingle<CheatHandler_Pit>();
					container.Bind<IGameStartGate>().AsSingle<PitGameStartGate>();
					break;
			}
			// These bindings apply to every online mode, whichever case ran above.
			container.BindSelf<HaloEffectController>();
			container.BindSelf<DefendTheBaseBonusAccumulator>();
			container.BindSelf<CrownFeedbackService>();
			container.Bind<ILeaderboardsEvaluationService>().AsSingle<LeaderboardsEvaluationService>();
			// PackagesController and PackagesView are bound to instances built here, with the
			// controller fixed to the Multiplayer package model.
			container.Bind<PackagesController>().AsSingle<PackagesController>(new PackagesController(EPackageModelType.Multiplayer));
			container.Bind<PackagesView>().AsSingle<PackagesView>(new PackagesView());
			container.BindSelf<RankPlateNetworkSerializationService>();
			container.BindSelf<MachineCollectionModel>();
			container.BindSelf<BlockUpCounterHandler>();
			container.BindSelf<GameClock>();
			container.BindSelf<ArmMachines>();
			container.BindSelf<PlayerSession>();
			container.BindSelf<TaskScanRunner>();

			// These two objects are constructed directly and then injected, not resolved by type.
			// Registering them as initialization listeners lets them start when
			// OnContextInitialized fires the notifier.
			_OWTimeCollector = new OWRunTimeDataCalculator();
			container.Inject(_OWTimeCollector);
			_contextNotifier.AddFrameworkInitializationListener(_OWTimeCollector);
			
			_serverRPCManager = new ServerRpcManager();
			container.Inject(_serverRPCManager);
			_contextNotifier.AddFrameworkInitializationListener(_serverRPCManager);
		}
		else
		{
			container.Bind<ObjectEvents>().AsSingle<LocalEventRelay>();
			container.Bind<ILeaderboardsEvaluationService>().AsSingle<OfflineLeaderboardsEvaluationService>();
			container.Bind<IGameStartGate>().AsSingle<SinglePlayerGameStartGate>();
			container.BindSelf<OverclockerGraphicalEffects>();
			container.BindSelf<CameraRaycastingService>();
			container.BindSelf<EnemyAIAudioFeedbackHandler>();
			container.BindSelf<EnemyAIFeedbackController>();
			container.BindSelf<EnemyDeathRayFeedbackController>();
			container.BindSelf<OWBlockRepairTracker>();
			container.BindSelf<MachineSpeedDataRetriever_MP>();
			container.BindSelf<EnergySystem_MP>();
			container.BindSelf<BackgroundSceneController>();
			container.BindSelf<OWRunCollectedPackageHUD>();
			container.BindSelf<HUDScanParticleController>();
			container.BindSelf<OWHumanPlayerStats>();
			container.BindSelf<CollectableCubeManager>();
			container.BindSelf<OWRunClockBehaviour>();
			container.BindSelf<PowerUpStateController>();
		}
		// Bound in every mode, online or offline.
		container.BindSelf<ELaserModeController>();
		container.BindSelf<ReinforcementSockets>();
		container.BindSelf<MachineSpawnEffect>();
		container.BindSelf<R1ReinforcementSocket>();
		container.BindSelf<SmallAsteroidBreakdownService>();
		container.Bind<IMachineReviveService>().AsSingle<MachineReviveService>();
		container.Bind<ICloakSystem>().AsSingle<CloakSystem>();
		container.Bind<IMachineSplitter>().AsSingle<MachineSplitter>();
	}

	/// <summary>
	/// Binds the cube factory and the world services. The event dispatcher, server time client and
	/// scan or teleport services are then chosen by the online flag.
	/// </summary>
	private void SetupWorldAndCubeFactories()
	{
		container.Bind<INetworkCubeFactory>().AsSingle<CubeFactory>();
		
		container.BindSelf<IdRegistry>();
		container.BindSelf<TransformProvider>();
		container.BindSelf<CubeTypeConfigs>();
		container.BindSelf<PlayerIdentity>();
		container.BindSelf<CoreRegistry>();
		container.BindSelf<ScoreCalculator>();
		container.BindSelf<TargetQuery>();
		container.BindSelf<TargetLocator>();
		container.BindSelf<CoreLocator>();
		container.BindSelf<MachineEffectsService>();
		container.BindSelf<NestedLookupStore>();
		container.BindSelf<WeaponRaycastContainer>();
		container.BindSelf<ExplosionDataProvider>();
		container.BindSelf<HeatModel>();
		container.BindSelf<HarvestModel>();
		container.BindSelf<HitboxTracker>();
		container.BindSelf<CubeDestructionObserver>();
		container.BindSelf<GameTimerController>();
		container.BindSelf<LobbyStartTimer>();
		container.BindSelf<DualWeaponModeController>();
		container.BindSelf<WeatherManager>();
		
		if (!BattleFlags.IsOnline())
		{
			container.Bind<EventDispatcher>().AsSingle<OfflineEventDispatcher>();
			// Offline, RoomEventDispatcher resolves to a null implementation. The online branch
			// binds no RoomEventDispatcher here.
			container.Bind<RoomEventDispatcher>().AsSingle<NullRoomEventDispatcher>();
			container.Bind<IServerTimeClient>().AsSingle<OfflineServerTimeClient>();
			container.Bind<IScanRuleFactory>().AsSingle<ScanRuleFactorySpAI>();
		}
		else
		{
			container.Bind<EventDispatcher>().AsSingle<NetworkEventDispatcher>();
			container.Bind<IServerTimeClient>().AsSingle<ServerTimeClient>();
			container.BindSelf<BackendStatisticCatalogLoader>();
			
			// TeleportService is bound only online, as the single-player variant for single-player
			// challenge modes and as itself otherwise. MainSimulationAfterContextDefaults likewise
			// builds it only online.
			if (GameModesUtilities.IsSingleplayerChallengeMode(BattleFlags.GetGameModeType()))
			{
				container.Bind<TeleportService>().AsSingle<TeleportSPService>();
			}
			else
			{
				container.BindSelf<TeleportService>();
			}
		}
	}

	/// <summary>
	/// Resolves objects from the container and hands them to the shared ticker. Anything built here
	/// must already be bound by SetupInSimulation, SetUpContainerForContext or
	/// SetupWorldAndCubeFactories.
	/// </summary>
	void RegisterTickables()
	{
		// BuildModePresenter is not added directly. A BuildModeTicker wrapping it is added
		// instead.
		_simulationEntitiesTicker.Add(new BuildModeTicker(container.Build<BuildModePresenter>()));
		_simulationEntitiesTicker.Add(container.Build<HintManager>());
		_simulationEntitiesTicker.Add(container.Build<PaintModeGameController>());
		_simulationEntitiesTicker.Add(container.Build<SmallAsteroidSpawnThresholdSystem>());
		_simulationEntitiesTicker.Add(container.Build<ProgressionService>());
		_simulationEntitiesTicker.Add(container.Build<NetworkSelectionInfoFactory>());
		_simulationEntitiesTicker.Add(container.Build<AnalyticsEngine>());
		_simulationEntitiesTicker.Add(container.Build<TouchInputDataFactory>());
		_simulationEntitiesTicker.Add(container.Build<AdapterCollisionsSharedData>());
		_simulationEntitiesTicker.Add(container.Build<ShotgunFiringFactory>());
		_simulationEntitiesTicker.Add(container.Build<TowerService>());
		_simulationEntitiesTicker.Add(container.Build<CubeSelectionGameController>());

		// The two test objects are registered through both Add and AddPhysic, so the ticker calls
		// each of them on both tick lists.
		var weaponTest = container.Build<WeaponTest>();
		_simulationEntitiesTicker.Add(weaponTest);
		_simulationEntitiesTicker.AddPhysic(weaponTest);

		var shootingLogicTest = container.Build<ShootingLogicTest>();
		_simulationEntitiesTicker.Add(shootingLogicTest);
		_simulationEntitiesTicker.AddPhysic(shootingLogicTest);

		if (BattleFlags.IsOnline())
		{
			_simulationEntitiesTicker.Add(container.Build<GameClock>());
			_simulationEntitiesTicker.Add(container.Build<LobbyStartTimer>());
			_simulationEntitiesTicker.Add(container.Build<DefendTheBaseBonusAccumulator>());
			_simulationEntitiesTicker.Add(container.Build<HaloEffectController>());

			// Team modes tick the extra HUD and elimination services. PvE modes tick only
			// CrownFeedbackService. Other online modes get neither.
			if (GameModesUtilities.IsTeamGameMode(BattleFlags.GetGameModeType()))
			{
				// OWRunTimeDataCollector is bound only for Normal and Ranked with _record set, so
				// this build depends on that binding being present.
				if (_record)
				{
					_simulationEntitiesTicker.Add(container.Build<OWRunTimeDataCollector>());
				}
				_simulationEntitiesTicker.Add(container.Build<CrownFeedbackService>());
				_simulationEntitiesTicker.Add(container.Build<JumpCubeHUDController>());
				_simulationEntitiesTicker.Add(container.Build<OWPickupDisplayService>());
				_simulationEntitiesTicker.Add(container.Build<StatsOwnerEliminatedSystem>());
			}
			else if (GameModesUtilities.IsPveGameMode(BattleFlags.GetGameModeType()))
			{
				_simulationEntitiesTicker.Add(container.Build<CrownFeedbackService>());
			}
		}

		_simulationEntitiesTicker.Add(container.Build<PlayerLifeEvents>());

		// Added here only through AddPhysic. BuildAllEngines also adds it through Add and
		// registers it as both an engine and a component.
		var machinesHeightObserver = container.Build<MachinesHeightObserver>();
		_simulationEntitiesTicker.AddPhysic(machinesHeightObserver);

		_simulationEntitiesTicker.Add(container.Build<MachineUnsafeBuildCheck>());
	}

	/// <summary>
	/// Creates the engines root and fills it with engines and components. Many engines are also
	/// added to the ticker. Online, the engine set depends on the game mode and some lifetime
	/// managers join the notifier. Offline, a fixed set plus AI control is used. The tail of the
	/// method runs in every mode.
	/// </summary>
	void BuildAllEngines()
	{
		SetEnginesRoot(new EnginesRoot());
		// Bound before any Inject call below, so the engines and components being injected can
		// receive the root.
		container.Bind<IEnginesRoot>().AsSingle<IEnginesRoot>(enginesRoot);

		ICursorMode cursorMode = container.Build<ICursorMode>();
		IServiceRequestFactory serviceRequestFactory = container.Build<IServiceRequestFactory>();
		var buildModePresenter = container.Build<BuildModePresenter>();
		var inputEngine = new InputEngine(container.Build<ToggleState>(), new IInputPlugin[] { new CursorInputPlugin(cursorMode), new KeyInputPlugin(), new MouseInputPlugin(), new GamepadInputPlugin() });

		// Stays null offline. It is passed on only in the online pause-listener list and in the
		// online AddComponent call.
		HardPointSystem hardPointSystem = BattleFlags.IsOnline() ? container.Build<HardPointSystem>() : null;

		if (!BattleFlags.IsOnline())
		{
			// Offline, the pause menu controller is the only pause listener. Online, the list also
			// holds PlayerSession and the hard point system.
			buildModePresenter.RegisterPauseListeners(new ScoreBaseView[] { container.Build<IPauseMenuController>() as ScoreBaseView });
		}
		else
		{
			buildModePresenter.RegisterPauseListeners(new ScoreBaseView[] { container.Build<IPauseMenuController>() as ScoreBaseView, container.Build<PlayerSession>(), hardPointSystem });
		}

		enginesRoot.AddEngine(inputEngine);
		_simulationEntitiesTicker.Add(inputEngine);

		var firstPersonInputProcessor = container.Inject(new FirstPersonInputProcessor());
		enginesRoot.AddEngine(firstPersonInputProcessor);
		_simulationEntitiesTicker.Add(firstPersonInputProcessor);

		enginesRoot.AddEngine(new WorldSwitchingEngine(container.Build<IDispatchWorldSwitching>()));

		if (BattleFlags.IsOnline())
		{
			enginesRoot.AddEngine(container.Inject(new NetworkSyncEngine()));

			// Normal and Ranked get the full engine set: camera, display, movement, firing,
			// projectile and health bar, plus cube scan feedback, team score, network damage and
			// cache population.
			switch (BattleFlags.GetGameModeType())
			{
				case GameModeType.Normal:
				case GameModeType.Ranked:
				{
					enginesRoot.AddEngine(container.Inject(new CameraEngine()));

					var impostorEngine = container.Inject(new ImpostorEngine());
					enginesRoot.AddEngine(impostorEngine);
					_simulationEntitiesTicker.Add(impostorEngine);

					var furnaceHeatDisplayEngine = container.Inject(new FurnaceHeatDisplayEngine());
					enginesRoot.AddEngine(furnaceHeatDisplayEngine);
					_simulationEntitiesTicker.Add(furnaceHeatDisplayEngine);

					enginesRoot.AddEngine(container.Inject(new MachineVisibilityEngine()));

					var machineMovementEngine = container.Inject(new MachineMovementEngine());
					enginesRoot.AddEngine(machineMovementEngine);
					_simulationEntitiesTicker.Add(machineMovementEngine);

					var weaponFireEngine = container.Inject(new WeaponFireEngine());
					enginesRoot.AddEngine(weaponFireEngine);
					_simulationEntitiesTicker.Add(weaponFireEngine);

					var projectileEngine = container.Inject(new ProjectileEngine());
					enginesRoot.AddEngine(projectileEngine);
					_simulationEntitiesTicker.Add(projectileEngine);

					var healthBarEngine = container.Inject(new HealthBarEngine());
					enginesRoot.AddEngine(healthBarEngine);
					_simulationEntitiesTicker.Add(healthBarEngine);

					var cubeScanFeedbackHandler = container.Build<CubeScanFeedbackHandler>();
					enginesRoot.AddComponent(cubeScanFeedbackHandler);
					_simulationEntitiesTicker.Add(cubeScanFeedbackHandler);

					var teamScoreEngine = container.Build<TeamScoreEngine>();
					enginesRoot.AddEngine(teamScoreEngine);
					_simulationEntitiesTicker.Add(teamScoreEngine);

					enginesRoot.AddEngine(container.Inject(new NetworkDamageEngine()));

					// The cache population manager is added as an engine and as a tickable, and it
					// also listens for both framework initialization and destruction.
					_cachePopulationManager = container.Inject(new CachePopulationManager());
					enginesRoot.AddEngine(_cachePopulationManager);
					_simulationEntitiesTicker.Add(_cachePopulationManager);
					_contextNotifier.AddFrameworkInitializationListener(_cachePopulationManager);
					_contextNotifier.AddFrameworkDestructionListener(_cachePopulationManager);

					container.Inject(new LastMementoModifierEngine());

					enginesRoot.AddComponent(container.Build<OWRunCollectedPackageHUD>());
					enginesRoot.AddComponent(container.Build<IPhotoModeComponent>());
					break;
				}
				// The same display, movement and combat engines as Normal and Ranked, without cube
				// scan feedback, team score, network damage and cache population.
				case GameModeType.Challenge:
				case GameModeType.ClassicMode:
				{
					enginesRoot.AddEngine(container.Inject(new CameraEngine()));

					var impostorEngine = container.Inject(new ImpostorEngine());
					enginesRoot.AddEngine(impostorEngine);
					_simulationEntitiesTicker.Add(impostorEngine);

					var furnaceHeatDisplayEngine = container.Inject(new FurnaceHeatDisplayEngine());
					enginesRoot.AddEngine(furnaceHeatDisplayEngine);
					_simulationEntitiesTicker.Add(furnaceHeatDisplayEngine);

					enginesRoot.AddEngine(container.Inject(new MachineVisibilityEngine()));

					var machineMovementEngine = container.Inject(new MachineMovementEngine());
					enginesRoot.AddEngine(machineMovementEngine);
					_simulationEntitiesTicker.Add(machineMovementEngine);

					var weaponFireEngine = container.Inject(new WeaponFireEngine());
					enginesRoot.AddEngine(weaponFireEngine);
					_simulationEntitiesTicker.Add(weaponFireEngine);

					var projectileEngine = container.Inject(new ProjectileEngine());
					enginesRoot.AddEngine(projectileEngine);
					_simulationEntitiesTicker.Add(projectileEngine);

					var healthBarEngine = container.Inject(new HealthBarEngine());
					enginesRoot.AddEngine(healthBarEngine);
					_simulationEntitiesTicker.Add(healthBarEngine);

					enginesRoot.AddComponent(container.Build<OWRunCollectedPackageHUD>());
					enginesRoot.AddComponent(container.Build<IPhotoModeComponent>());
					break;
				}
				// Pit adds no mode-specific engines. It gets only the shared online ones that
				// follow.
				case GameModeType.Pit:
					break;
			}

			// The emote engine gets its view set up from the game object factory before it is
			// added to the root.
			var emoteEngine = container.Build<EmoteEngine>();
			emoteEngine.InitialiseEmoteView(_gameObjectFactory);
			enginesRoot.AddEngine(emoteEngine);

			enginesRoot.AddComponent(hardPointSystem);
			enginesRoot.AddComponent(container.Build<IBattleStatsModeComponent>());
			enginesRoot.AddComponent(container.Build<ISpectatorManager>());
			enginesRoot.AddComponent(container.Build<IModeSwitchInput>());
			enginesRoot.AddComponent(container.Build<PlayerLifeEvents>());

			// These managers are injected but not added as engines. They start and stop through
			// the notifier's initialization and destruction events.
			_entitiesManager = container.Inject(new EntitiesManager());
			_contextNotifier.AddFrameworkInitializationListener(_entitiesManager);
			_contextNotifier.AddFrameworkDestructionListener(_entitiesManager);

			_cachedWeaponData = container.Inject(new CachedWeaponData());
			_contextNotifier.AddFrameworkInitializationListener(_cachedWeaponData);
			_contextNotifier.AddFrameworkDestructionListener(_cachedWeaponData);

			_layersManager = container.Inject(new LayerManager());
			_contextNotifier.AddFrameworkInitializationListener(_layersManager);
			_contextNotifier.AddFrameworkDestructionListener(_layersManager);
		}
		else
		{
			// Offline uses the same camera, display, movement and combat engines as the online
			// non-Pit modes, plus AIControlEngine.
			enginesRoot.AddEngine(container.Inject(new CameraEngine()));

			var impostorEngine = container.Inject(new ImpostorEngine());
			enginesRoot.AddEngine(impostorEngine);
			_simulationEntitiesTicker.Add(impostorEngine);

			var furnaceHeatDisplayEngine = container.Inject(new FurnaceHeatDisplayEngine());
			enginesRoot.AddEngine(furnaceHeatDisplayEngine);
			_simulationEntitiesTicker.Add(furnaceHeatDisplayEngine);

			enginesRoot.AddEngine(container.Inject(new MachineVisibilityEngine()));

			var machineMovementEngine = container.Inject(new MachineMovementEngine());
			enginesRoot.AddEngine(machineMovementEngine);
			_simulationEntitiesTicker.Add(machineMovementEngine);

			var weaponFireEngine = container.Inject(new WeaponFireEngine());
			enginesRoot.AddEngine(weaponFireEngine);
			_simulationEntitiesTicker.Add(weaponFireEngine);

			var projectileEngine = container.Inject(new ProjectileEngine());
			enginesRoot.AddEngine(projectileEngine);
			_simulationEntitiesTicker.Add(projectileEngine);

			var healthBarEngine = container.Inject(new HealthBarEngine());
			enginesRoot.AddEngine(healthBarEngine);
			_simulationEntitiesTicker.Add(healthBarEngine);

			enginesRoot.AddEngine(container.Inject(new AIControlEngine()));

			enginesRoot.AddComponent(container.Build<IModeSwitchInput>());
			enginesRoot.AddComponent(container.Build<PlayerLifeEvents>());
			enginesRoot.AddComponent(container.Build<OWRunCollectedPackageHUD>());
			enginesRoot.AddComponent(container.Build<IPhotoModeComponent>());
			enginesRoot.AddComponent(container.Build<BackgroundSceneController>());
		}

		// From here on the additions apply in every mode.
		enginesRoot.AddComponent(container.Build<FirstMoveHintComponent>());
		enginesRoot.AddComponent(container.Build<TutorialHintComponent>());

		var machine = container.Build<MachineFactoryBehaviour>();
		enginesRoot.AddComponent(machine);
		_simulationEntitiesTicker.Add(machine);

		// MachinesHeightObserver is registered as an engine, a regular tickable and a component.
		// RegisterTickables has already added it through AddPhysic.
		var machinesHeightObserver = container.Build<MachinesHeightObserver>();
		enginesRoot.AddEngine(machinesHeightObserver);
		_simulationEntitiesTicker.Add(machinesHeightObserver);
		enginesRoot.AddComponent(machinesHeightObserver);

		var weaponModeDecoder = container.Build<NetchanWeaponModeDecoder>();
		_simulationEntitiesTicker.AddPhysic(weaponModeDecoder);
		enginesRoot.AddComponent(weaponModeDecoder);

		var reinforcementSockets = container.Build<ReinforcementSockets>();
		enginesRoot.AddEngine(reinforcementSockets);
		_simulationEntitiesTicker.AddPhysic(reinforcementSockets);

		// Uses the request factory resolved near the start of this method, which is online or
		// single-player depending on the SetupInSimulation binding.
		var serviceRequestFlow = new ServiceRequestFlow(serviceRequestFactory);
		enginesRoot.AddEngine(serviceRequestFlow);
		_simulationEntitiesTicker.AddPhysic(serviceRequestFlow);

		enginesRoot.AddEngine(container.Inject(new CollisionTrigger()));
	}
	
	/// <summary>
	/// Builds services that must exist before play. Apart from the start gate and the performance
	/// controller root, the returned objects are discarded. The per-mode builds mirror the bindings
	/// made for each mode in SetupInSimulation.
	/// </summary>
	void MainSimulationAfterContextDefaults()
	{
		container.Build<ItemLoaderComponent>();
		container.Build<MachineSlowDownLogic>();
		container.Build<ScorePanelManager>();
		container.Build<RcController>();
		container.Build<MachineGroundMovementEntityFactory>();
		// OnGameReady is registered with the start gate for this mode: multiplayer for the online
		// non-Pit modes, the Pit gate for Pit, and the single-player gate offline.
		container.Build<IGameStartGate>().WhenReady(OnGameReady);
		container.Build<ProjectileExplosionMonitor>();
		container.Build<ColliderEntityProvider>();
		container.Build<SmallAsteroidBreakdownService>();

		if (BattleFlags.IsOnline())
		{
			switch (BattleFlags.GetGameModeType())
			{
				case GameModeType.Normal:
				case GameModeType.Ranked:
					container.Build<TeamBaseDestructionAudioTrigger>();
					container.Build<OcclusionRaycastService>();
					container.Build<BombRibbonDropController>();
					container.Build<JumpCubeHUDController>();
					container.Build<BlockRepairDetectionSystem>();
					container.Build<EnemyHUDFeedbackService>();
					container.Build<ShopDataLoader>();
					if (_record)
					{
						container.Build<EventSystem>();
						container.Build<PlayerInfoReporter>();
					}
					break;
				case GameModeType.Challenge:
				case GameModeType.ClassicMode:
					container.Build<EnemyHUDFeedbackService>();
					container.Build<BlockRepairDetectionSystem>();
					container.Build<OWBlockRepairTracker>();
					container.Build<OWRunClockSystem>();
					break;
				case GameModeType.Pit:
					container.Build<PitLeaderGraphicalEffect>();
					container.Build<PlayerDeathHandler>();
					break;
			}
			// Built for every online mode. Offline, no TeleportService is bound.
			container.Build<TeleportService>();
			container.Build<BlockUpCounterHandler>();
		}
		else
		{
			container.Build<EnemyAIAudioFeedbackHandler>();
			container.Build<EnemyAIFeedbackController>();
			container.Build<EnemyDeathRayFeedbackController>();
			container.Build<OWBlockRepairTracker>();
		}

		_performanceControllerRoot = container.Build<PerformanceControllerRoot>();
	}

	/// <summary>
	/// Callback passed to the start gate's WhenReady. It only forwards to StartGame.
	/// </summary>
	void OnGameReady()
	{
		StartGame();
	}

	/// <summary>
	/// Starts either the offline bootstrapper or the network bootstrapper, based on the same online
	/// flag used for all the bindings.
	/// </summary>
	void StartGame()
	{
		if (!BattleFlags.IsOnline())
		{
			new OfflineGameBootstrapper(container).Start();
		}
		else
		{
			// The network bootstrapper gets a new MonoBehaviourFactory, not the instance bound as
			// IMonoBehaviourFactory in SetupInSimulation.
			new NetworkBootstrapper(this, container, new MonoBehaviourFactory(this)).Start();
		}
	}

	/// <summary>
	/// MonoBehaviours that implement IComponent are injected and registered with the engines root.
	/// Any other MonoBehaviour is only injected.
	/// </summary>
	public void OnMonobehaviourAdded(MonoBehaviour monoBehaviour)
	{
		IComponent component = monoBehaviour as IComponent;
		if (component != null)
		{
			AddComponent(component);
		}
		else
		{
			container.Inject(monoBehaviour);
		}
	}

	/// <summary>
	/// Only IComponent MonoBehaviours are removed, because only those were registered with the
	/// engines root.
	/// </summary>
	public void OnMonobehaviourRemoved(MonoBehaviour monoBehaviour)
	{
		IComponent component = monoBehaviour as IComponent;
		if (component != null)
		{
			enginesRoot.RemoveComponent(component);
		}
	}
	
	/// <summary>
	/// Injection comes first, so a component already has its dependencies when the engines root
	/// receives it.
	/// </summary>
	public void AddComponent(IComponent component)
	{
		container.Inject(component);
		enginesRoot.AddComponent(component);
	}

	public void RemoveComponent(IComponent component)
	{
		enginesRoot.RemoveComponent(component);
	}

	/// <summary>
	/// Order: fire the initialization listeners collected during construction, load the resource
	/// cache, set up the error window, and then let the subclass build its scene objects.
	/// </summary>
	public void OnContextInitialized()
	{
		System.GC.Collect();
		_contextNotifier.NotifyFrameworkInitialized();
		ResourcePropertyCatalog.GetInstance().LoadBlockingCache(_gameObjectFactory, container.Build<BuildModePresenter>());
		ErrorWindow.Init(_gameObjectFactory);
		BuildGameObjects();
		Screen.lockCursor = false;
		Screen.lockCursor = true;
	}

	/// <summary>
	/// Fires the destruction listeners. Only the managers registered through
	/// AddFrameworkDestructionListener receive it.
	/// </summary>
	public void OnContextDestroyed()
	{
		_contextNotifier.NotifyFrameworkDeinitialized();
	}
}
