using Svelto.DataStructures;
using Svelto.ECS;
using Svelto.Factories;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Builds the client network stack once and wires every server and local network event to the
/// commands that handle it. Everything is wired in the constructor. Start only opens the
/// connection, so no event can reach a missing handler.
/// </summary>
internal sealed class NetworkBootstrapper : INetworkInitialisation
{
    private IEntitySystemContext entitySystemContext;

    private IContainer container;

    private INetworkConnectionClient connectionClient;

    private IConnectionStatusHandlerClient connectionStatusHandler;

    private INetworkEventBus networkEventBus;

    private EventDispatcher eventDispatcher;

    private DataSenderClientUnity dataSender;

    private CommandFactory commandFactory;

    private IMonoBehaviourFactory monoBehaviourFactory;

    /// <summary>
    /// BuildDispatchers must run before Initialise. Initialise registers commands on the event bus,
    /// dispatcher and command factory, and uses the connection client and data sender.
    /// BuildDispatchers creates all of these.
    /// </summary>
    public NetworkBootstrapper(IEntitySystemContext context, IContainer container, IMonoBehaviourFactory monoBehaviourFactory)
    {
        this.entitySystemContext = context;
        this.monoBehaviourFactory = monoBehaviourFactory;
        this.container = container;
        this.BuildDispatchers();
        this.Initialise();
    }

    public void Start()
    {
        // Keeps the player updating while the window is unfocused. Without this, ticking and
        // network traffic would stall when the player switches away during a match.
        UnityEngine.Application.runInBackground = true;
        // Every handler is registered before this call. Connecting can raise connection and room
        // events straight away, and an event with no registered command would have no effect.
        this.connectionClient.Connect(MovementIds.grr, MovementIds.grs);
    }

    /// <summary>
    /// Runs after AddNetworkSystems and before the command registrations, so services taken from
    /// the locator are in the container before any command is built.
    /// </summary>
    private void InjectNetworkServices()
    {
        this.container.Inject<NetworkMachineSyncUnityClient>(ServiceLocator.jrf().jrd<NetworkMachineSyncUnityClient>());
        this.container.Inject<ServerTimeClientTicker>(ServiceLocator.jrf().jrd<ServerTimeClientTicker>());
        // The ticker is built through the MonoBehaviour factory. The factory returns the instance
        // already held by the service locator, so the injected object and the ticking object are
        // the same one.
        this.monoBehaviourFactory.Build<ServerTimeClientTicker>(new System.Func<ServerTimeClientTicker>(() => { return ServiceLocator.jrf().jrd<ServerTimeClientTicker>(); }));
        // Hands the live connection to the locator's disconnection helper. This needs
        // BuildConnection to have run first, which the constructor's order guarantees.
        ServiceLocator.jrf().jrd<NetworkDisconnectionOnDestroyClient>().networkConnection = this.connectionClient;
    }

    /// <summary>
    /// Creates the event bus before the connection, because NetworkClient and
    /// ConnectionStatusHandler both take it in their constructors.
    /// </summary>
    private void BuildDispatchers()
    {
        this.networkEventBus = new NetworkEventBus();
        this.eventDispatcher = this.container.Build<EventDispatcher>();
        this.commandFactory = this.container.Build<CommandFactory>();
        this.BuildConnection();
    }

    private void BuildConnection()
    {
        // The client and the status handler share one event bus. Connection events they raise
        // reach the local commands registered on that bus.
        this.connectionClient = new NetworkClient(this.networkEventBus);
        this.connectionStatusHandler = new ConnectionStatusHandler(this.networkEventBus);
        GameObject connectionHandlerObject = new GameObject(StringPool.GetString(-685548967));
        // Attaches the status handler to a scene object. The object then carries the handler's
        // connection callbacks into the Unity side.
        connectionHandlerObject.AddComponent<NetworkConnectionEventHandlerUnityClient>().connectionStatusHandler = this.connectionStatusHandler;
        GameObject dataSenderObject = new GameObject(StringPool.GetString(-685548978));
        // The sender component is injected here and kept in a field. MachineSpawnedViewCommand
        // receives this instance as a constructor argument.
        this.dataSender = this.container.Inject<DataSenderClientUnity>(dataSenderObject.AddComponent<DataSenderClientUnity>());
    }

    /// <summary>
    /// Local commands are registered before server commands. Both groups are in place before Start
    /// connects, so neither order affects live traffic.
    /// </summary>
    private void Initialise()
    {
        this.AddNetworkSystems();
        this.InjectNetworkServices();
        this.RegisterLocalEventCommands();
        this.RegisterServerEventCommands();
    }

    private void AddNetworkSystems()
    {
        this.entitySystemContext.AddComponent(new NetworkSystemsComponent());
    }

    /// <summary>
    /// The handler set depends on the game mode read once at construction. A mode change later does
    /// not rewire handlers; a new bootstrapper is needed.
    /// </summary>
    private void RegisterServerEventCommands()
    {
        // A mode outside the listed cases gets no mode-specific handlers. It still gets the shared
        // registrations after the switch.
        switch (BattleFlags.vsg())
        {
            case GameModeType.Normal:
            case GameModeType.Ranked:
            {
                // OnConnectedToRoom has several commands in this mode. Room initialisation is
                // registered first, followed by the team base and fusion tower requests.
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnConnectedToRoom, this.commandFactory.__ncfd599de8791d8d8d0279ea7<InitialiseRoomCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnConnectedToRoom, this.commandFactory.__ncfd599de8791d8d8d0279ea7<RequestTeamBaseCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnConnectedToRoom, this.commandFactory.__ncfd599de8791d8d8d0279ea7<RequestFusionTowerModelCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<TeamBaseData>(NetworkEvents.NetworkEvent.TeamBase, this.commandFactory.__ncfd599de8791d8d8d0279ea7<TeamBaseCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<FusionTowerData>(NetworkEvents.NetworkEvent.FusionTower, this.commandFactory.__ncfd599de8791d8d8d0279ea7<FusionTowerCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<CubeDestroyData>(NetworkEvents.NetworkEvent.DestroyBaseCube, this.commandFactory.__ncfd599de8791d8d8d0279ea7<DestroyBaseCubeCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.TeamBaseLowHealth, this.commandFactory.__ncfd599de8791d8d8d0279ea7<TeamBaseLowHealthCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<CubeDestroyData>(NetworkEvents.NetworkEvent.DestroyTowerCube, this.commandFactory.__ncfd599de8791d8d8d0279ea7<DestroyTowerCubeCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<FusionTowerRespawnData>(NetworkEvents.NetworkEvent.FusionTowerRespawn, this.commandFactory.__ncfd599de8791d8d8d0279ea7<FusionTowerRespawnCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.RespawnCooldownExpired, this.commandFactory.__ncfd599de8791d8d8d0279ea7<RespawnCooldownCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<AttackEvent>(NetworkEvents.NetworkEvent.PreSpawnCoreNotification, this.commandFactory.__ncfd599de8791d8d8d0279ea7<PreSpawnCoreCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<SpawnCoreData>(NetworkEvents.NetworkEvent.SpawnCore, this.commandFactory.__ncfd599de8791d8d8d0279ea7<SpawnCoreCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<AttackEvent>(NetworkEvents.NetworkEvent.CoreExpired, this.commandFactory.__ncfd599de8791d8d8d0279ea7<ReloadCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<MegabotData>(NetworkEvents.NetworkEvent.MegabotExpired, this.commandFactory.__ncfd599de8791d8d8d0279ea7<MegabotExpiredCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<PickupCoreData>(NetworkEvents.NetworkEvent.PickupCore, this.commandFactory.__ncfd599de8791d8d8d0279ea7<PickupCoreCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<DropCoreData>(NetworkEvents.NetworkEvent.DropCore, this.commandFactory.__ncfd599de8791d8d8d0279ea7<DropCoreCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<ShieldStatesData>(NetworkEvents.NetworkEvent.SetShieldStates, this.commandFactory.__ncfd599de8791d8d8d0279ea7<SetShieldStatesCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<MegabotData>(NetworkEvents.NetworkEvent.MegabotExpired, this.commandFactory.__ncfd599de8791d8d8d0279ea7<MegabotExpiredCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<MegabotData>(NetworkEvents.NetworkEvent.SpawnMegabot, this.commandFactory.__ncfd599de8791d8d8d0279ea7<MegabotExpiredCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RespawnPointData>(NetworkEvents.NetworkEvent.FreeRespawnPoint, this.commandFactory.__ncfd599de8791d8d8d0279ea7<FreeRespawnPointCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RespawnTimeData>(NetworkEvents.NetworkEvent.SetRespawnWaitingTime, this.commandFactory.__ncfd599de8791d8d8d0279ea7<SetRespawnWaitingTimeCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameWonBaseDestroyed, this.commandFactory.__ncfd599de8791d8d8d0279ea7<GameWonBaseDestroyedCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameLostBaseDestroyed, this.commandFactory.__ncfd599de8791d8d8d0279ea7<GameLostBaseDestroyedCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameWon, this.commandFactory.__ncfd599de8791d8d8d0279ea7<GameWonCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameLost, this.commandFactory.__ncfd599de8791d8d8d0279ea7<GameLostCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<SurrenderVoteData>(NetworkEvents.NetworkEvent.SurrenderVoteStarted, this.commandFactory.__ncfd599de8791d8d8d0279ea7<SurrenderVoteStartedCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<SurrenderVoteData>(NetworkEvents.NetworkEvent.CurrentSurrenderVotes, this.commandFactory.__ncfd599de8791d8d8d0279ea7<CurrentSurrenderVotesCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<SurrenderDeclinedData>(NetworkEvents.NetworkEvent.SurrenderDeclined, this.commandFactory.__ncfd599de8791d8d8d0279ea7<SurrenderDeclinedCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<SurrenderTimesData>(NetworkEvents.NetworkEvent.SetSurrenderTimes, this.commandFactory.__ncfd599de8791d8d8d0279ea7<SetSurrenderTimesCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<PlayerThreateningBaseData>(NetworkEvents.NetworkEvent.PlayerThreateningBase, this.commandFactory.__ncfd599de8791d8d8d0279ea7<PlayerThreateningBaseCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.RemoteEnemySpotted, this.commandFactory.__ncfd599de8791d8d8d0279ea7<RemoteEnemySpottedCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<GameTimeData>(NetworkEvents.NetworkEvent.CurrentGameTime, this.commandFactory.__ncfd599de8791d8d8d0279ea7<CurrentGameTimeCommand>());
                break;
            }

            // Challenge and classic modes share one reduced handler set. GameWon goes to a
            // challenge-specific command here, while GameLost reuses the normal-mode command.
            case GameModeType.Challenge:
            case GameModeType.ClassicMode:
            {
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnConnectedToRoom, this.commandFactory.__ncfd599de8791d8d8d0279ea7<InitialiseRoomCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<PlayerThreateningBaseData>(NetworkEvents.NetworkEvent.PlayerThreateningBase, this.commandFactory.__ncfd599de8791d8d8d0279ea7<PlayerThreateningBaseCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.RemoteEnemySpotted, this.commandFactory.__ncfd599de8791d8d8d0279ea7<RemoteEnemySpottedCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameWon, this.commandFactory.__ncfd599de8791d8d8d0279ea7<ChallengeGameWonCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameLost, this.commandFactory.__ncfd599de8791d8d8d0279ea7<GameLostCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<GameTimeData>(NetworkEvents.NetworkEvent.CurrentGameTime, this.commandFactory.__ncfd599de8791d8d8d0279ea7<CurrentGameTimeCommand>());
                break;
            }

            // Pit mode has its own connect, game-time and win/loss commands. It also registers the
            // free respawn point and respawn wait time commands used in normal mode.
            case GameModeType.Pit:
            {
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnConnectedToRoom, this.commandFactory.__ncfd599de8791d8d8d0279ea7<PitConnectedCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<GameTimeData>(NetworkEvents.NetworkEvent.CurrentGameTime, this.commandFactory.__ncfd599de8791d8d8d0279ea7<PitGameTimeCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RespawnPointData>(NetworkEvents.NetworkEvent.FreeRespawnPoint, this.commandFactory.__ncfd599de8791d8d8d0279ea7<FreeRespawnPointCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<PitLeaderBoardData>(NetworkEvents.NetworkEvent.PitLeaderBoardUpdate, this.commandFactory.__ncfd599de8791d8d8d0279ea7<PitLeaderBoardUpdateCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameWon, this.commandFactory.__ncfd599de8791d8d8d0279ea7<PitGameWonCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameLost, this.commandFactory.__ncfd599de8791d8d8d0279ea7<PitGameLostCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RespawnTimeData>(NetworkEvents.NetworkEvent.SetRespawnWaitingTime, this.commandFactory.__ncfd599de8791d8d8d0279ea7<SetRespawnWaitingTimeCommand>());
                this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<PitModeStateData>(NetworkEvents.NetworkEvent.PitModeState, this.commandFactory.__ncfd599de8791d8d8d0279ea7<PitModeStateCommand>());
                break;
            }
        }

        // These registrations apply in every game mode and are added after the mode-specific ones.
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<AttackEvent>(NetworkEvents.NetworkEvent.BonusesFlushDone, this.commandFactory.__ncfd599de8791d8d8d0279ea7<BonusesFlushDoneCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<GameScoreData>(NetworkEvents.NetworkEvent.UpdateGameScore, this.commandFactory.__ncfd599de8791d8d8d0279ea7<UpdateGameScoreCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<GameStatsData>(NetworkEvents.NetworkEvent.UpdateGameStats, this.commandFactory.__ncfd599de8791d8d8d0279ea7<UpdateGameStatsCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<GameStatsInitData>(NetworkEvents.NetworkEvent.InitialiseGameStats, this.commandFactory.__ncfd599de8791d8d8d0279ea7<InitialiseGameStatsCommand>());
        // FreeSpawnPointCommand receives the event bus as a constructor argument, so it can raise
        // further network events itself.
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RespawnPointData>(NetworkEvents.NetworkEvent.FreeSpawnPoint, this.commandFactory.__ncfd599de8791d8d8d0279ea7<FreeSpawnPointCommand>(new object[] { this.networkEventBus }));
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<MachineRegistrationData>(NetworkEvents.NetworkEvent.RegisterNewMachine, this.commandFactory.__ncfd599de8791d8d8d0279ea7<RegisterNewMachineCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<ExistingMachineData>(NetworkEvents.NetworkEvent.RegisterExistingMachine, this.commandFactory.__ncfd599de8791d8d8d0279ea7<RegisterExistingMachineCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<ClientUnregisteredData>(NetworkEvents.NetworkEvent.ClientUnregistered, this.commandFactory.__ncfd599de8791d8d8d0279ea7<ClientUnregisteredCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<ClockCyclesListData>(NetworkEvents.NetworkEvent.AwardedClockCyclesPerPlayerList, this.commandFactory.__ncfd599de8791d8d8d0279ea7<AwardedClockCyclesListCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<InputChangeData>(NetworkEvents.NetworkEvent.OnServerReceivedInputChange, this.commandFactory.__ncfd599de8791d8d8d0279ea7<ServerInputChangeCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<CubeDestroyData>(NetworkEvents.NetworkEvent.DestroyCube, this.commandFactory.__ncfd599de8791d8d8d0279ea7<DestroyCubeCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<FireEffectData>(NetworkEvents.NetworkEvent.FireWeaponEffect, this.commandFactory.__ncfd599de8791d8d8d0279ea7<FireWeaponEffectCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<FireMissData>(NetworkEvents.NetworkEvent.FireMiss, this.commandFactory.__ncfd599de8791d8d8d0279ea7<FireMissCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RailGunStateData>(NetworkEvents.NetworkEvent.RailGunState, this.commandFactory.__ncfd599de8791d8d8d0279ea7<RailGunStateCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<NanoBeamFireStateData>(NetworkEvents.NetworkEvent.NanoBeamFireState, this.commandFactory.__ncfd599de8791d8d8d0279ea7<NanoBeamFireStateCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<NanoBeamHitsData>(NetworkEvents.NetworkEvent.NanoBeamHits, this.commandFactory.__ncfd599de8791d8d8d0279ea7<NanoBeamHitsCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<NanoBeamHitsData>(NetworkEvents.NetworkEvent.NanoBeamBaseHits, this.commandFactory.__ncfd599de8791d8d8d0279ea7<NanoBeamBaseHitsCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<NanoBeamHitsData>(NetworkEvents.NetworkEvent.NanoBeamTowerHits, this.commandFactory.__ncfd599de8791d8d8d0279ea7<NanoBeamTowerHitsCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<GameTimeData>(NetworkEvents.NetworkEvent.TimeToGameStart, this.commandFactory.__ncfd599de8791d8d8d0279ea7<TimeToGameStartCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.EndGame, this.commandFactory.__ncfd599de8791d8d8d0279ea7<EndGameCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseState, this.commandFactory.__ncfd599de8791d8d8d0279ea7<TeamBaseStateCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseCaptureStart, this.commandFactory.__ncfd599de8791d8d8d0279ea7<TeamBaseCaptureStartCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseCaptureReset, this.commandFactory.__ncfd599de8791d8d8d0279ea7<TeamBaseCaptureResetCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseCaptureStop, this.commandFactory.__ncfd599de8791d8d8d0279ea7<TeamBaseCaptureStopCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseSectionComplete, this.commandFactory.__ncfd599de8791d8d8d0279ea7<TeamBaseSectionCompleteCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseFinalSectionComplete, this.commandFactory.__ncfd599de8791d8d8d0279ea7<TeamBaseFinalSectionCompleteCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseInitialise, this.commandFactory.__ncfd599de8791d8d8d0279ea7<TeamBaseInitialiseCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<ClientPingsData>(NetworkEvents.NetworkEvent.GetClientPings, this.commandFactory.__ncfd599de8791d8d8d0279ea7<SetClientPingCommand2>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<ClientPingsData>(NetworkEvents.NetworkEvent.SetClientPing, this.commandFactory.__ncfd599de8791d8d8d0279ea7<SetClientPingCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnClientExitWorld, this.commandFactory.__ncfd599de8791d8d8d0279ea7<ClientExitWorldCommand>());
        // WarnPlayerCommand is given a game object factory built from the container at
        // registration time.
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<WarnPlayerData>(NetworkEvents.NetworkEvent.WarnPlayer, this.commandFactory.__ncfd599de8791d8d8d0279ea7<WarnPlayerCommand>(new object[] { this.container.Build<IGameObjectFactory>() }));
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RoomConnectedPayload>(NetworkEvents.NetworkEvent.AlignmentRectifierStarted, this.commandFactory.__ncfd599de8791d8d8d0279ea7<AlignmentRectifierStartedCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<ClockCyclesConfirmedData>(NetworkEvents.NetworkEvent.AwardedClockCyclesConfirmed, this.commandFactory.__ncfd599de8791d8d8d0279ea7<AwardedClockCyclesConfirmedCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RadarConfirmData>(NetworkEvents.NetworkEvent.ConfirmFirstRadarDetection, this.commandFactory.__ncfd599de8791d8d8d0279ea7<ConfirmFirstRadarDetectionCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<RadarConfirmData>(NetworkEvents.NetworkEvent.ConfirmFirstSpotting, this.commandFactory.__ncfd599de8791d8d8d0279ea7<ConfirmFirstSpottingCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<MapPingData>(NetworkEvents.NetworkEvent.MapPingEvent, this.commandFactory.__ncfd599de8791d8d8d0279ea7<MapPingEventCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<HealSelfResponseData>(NetworkEvents.NetworkEvent.HealSelfResponse, this.commandFactory.__ncfd599de8791d8d8d0279ea7<HealSelfResponseCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<DestroyHealCubesData>(NetworkEvents.NetworkEvent.DestroyHealCubesPointsAwarded, this.commandFactory.__ncfd599de8791d8d8d0279ea7<FetchResultsCommand>());
        this.eventDispatcher.__n4d1b6e9c9034a4914bf6f27e<ConfirmedKillData>(NetworkEvents.NetworkEvent.ConfirmedKill, this.commandFactory.__ncfd599de8791d8d8d0279ea7<ConfirmedKillCommand>());
    }

    /// <summary>
    /// These handlers go on the event bus rather than the event dispatcher. They react to locally
    /// raised events such as machine spawn and connection state changes.
    /// </summary>
    private void RegisterLocalEventCommands()
    {
        // OnMachineSpawned has three commands, added in this order: registration, local setup,
        // then view setup with the data sender.
        this.networkEventBus.__n41ba01214968f2cdb3a2f30c<NetworkEvents.NetworkLocalEvent>(NetworkEvents.NetworkLocalEvent.OnMachineSpawned, this.commandFactory.__ncfd599de8791d8d8d0279ea7<RegisterMachineCommand>());
        this.networkEventBus.__n41ba01214968f2cdb3a2f30c<NetworkEvents.NetworkLocalEvent>(NetworkEvents.NetworkLocalEvent.OnMachineSpawned, this.commandFactory.__ncfd599de8791d8d8d0279ea7<MachineSpawnedLocalCommand>());
        this.networkEventBus.__n41ba01214968f2cdb3a2f30c<NetworkEvents.NetworkLocalEvent>(NetworkEvents.NetworkLocalEvent.OnMachineSpawned, this.commandFactory.__ncfd599de8791d8d8d0279ea7<MachineSpawnedViewCommand>(new object[] { this.dataSender }));
        // Lost connection, failed connection and disconnection each get a user-facing command and
        // a network state reset. A connection failure uses FailedToConnectCommand; the other two
        // use ConnectionLostCommand.
        this.networkEventBus.__n41ba01214968f2cdb3a2f30c<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectionLost, this.commandFactory.__ncfd599de8791d8d8d0279ea7<ConnectionLostCommand>(new object[] { this.container.Build<IGameObjectFactory>() }));
        this.networkEventBus.__n41ba01214968f2cdb3a2f30c<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnFailedToConnectToServer, this.commandFactory.__ncfd599de8791d8d8d0279ea7<FailedToConnectCommand>(new object[] { this.container.Build<IGameObjectFactory>() }));
        this.networkEventBus.__n41ba01214968f2cdb3a2f30c<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnDisconnectedFromServer, this.commandFactory.__ncfd599de8791d8d8d0279ea7<ConnectionLostCommand>(new object[] { this.container.Build<IGameObjectFactory>() }));
        // The reset commands are registered after the user-facing commands for the same events.
        this.networkEventBus.__n41ba01214968f2cdb3a2f30c<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectionLost, this.commandFactory.__ncfd599de8791d8d8d0279ea7<NetworkStateResetCommand>());
        this.networkEventBus.__n41ba01214968f2cdb3a2f30c<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnFailedToConnectToServer, this.commandFactory.__ncfd599de8791d8d8d0279ea7<NetworkStateResetCommand>());
        this.networkEventBus.__n41ba01214968f2cdb3a2f30c<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnDisconnectedFromServer, this.commandFactory.__ncfd599de8791d8d8d0279ea7<NetworkStateResetCommand>());
    }
}
