/*
 * Wires the client's networking at construction. It creates the local event bus, the server event
 * dispatcher and the command factory, builds the connection client and status handler over that
 * one bus, and attaches Unity components for connection events and data sending. It then binds
 * commands to local and server events. BuildDispatchers must run before Initialise, because
 * Initialise reads the bus, dispatcher, factory, connection client and data sender built there.
 * Server bindings depend on the game mode read during construction, and a shared set is added for
 * every mode. Start, called separately, begins the connection.
 */
using Svelto.DataStructures;
using Svelto.ECS;
using Svelto.Factories;
using Svelto.IoC;
using UnityEngine;

internal sealed class NetworkBootstrapper : INetworkInitialisation
{
    private IEntitySystemContext entitySystemContext;

    private IContainer container;

    private INetworkConnectionClient connectionClient;

    private IConnectionStatusHandlerClient connectionStatusHandler;

    /// <summary>
    /// Bus for local and connection-status events. The connection client, the status handler and
    /// the local command bindings all use it.
    /// </summary>
    private INetworkEventBus networkEventBus;

    /// <summary>
    /// Target of every server-event binding made in RegisterServerEventCommands.
    /// </summary>
    private EventDispatcher eventDispatcher;

    /// <summary>
    /// Component built and injected in BuildConnection, then handed to MachineSpawnedViewCommand as
    /// a creation argument.
    /// </summary>
    private DataSenderClientUnity dataSender;

    private CommandFactory commandFactory;

    private IMonoBehaviourFactory monoBehaviourFactory;

    public NetworkBootstrapper(IEntitySystemContext context, IContainer container, IMonoBehaviourFactory monoBehaviourFactory)
    {
        this.entitySystemContext = context;
        this.monoBehaviourFactory = monoBehaviourFactory;
        this.container = container;
        // Must precede Initialise, since the registrations and service injection read the objects
        // built here.
        this.BuildDispatchers();
        this.Initialise();
    }

    public void Start()
    {
        // Unity keeps updating frames while the window lacks focus.
        UnityEngine.Application.runInBackground = true;
        // Address and port are read from MovementIds at call time, not at construction.
        this.connectionClient.Connect(MovementIds.serverAddress, MovementIds.serverPort);
    }

    private void InjectNetworkServices()
    {
        // Both services come from the global ServiceLocator and have their dependencies filled by
        // the container.
        this.container.Inject<NetworkMachineSyncUnityClient>(ServiceLocator.GetInstance().GetService<NetworkMachineSyncUnityClient>());
        this.container.Inject<ServerTimeClientTicker>(ServiceLocator.GetInstance().GetService<ServerTimeClientTicker>());
        // The factory receives a function that returns the same located ticker instance that was
        // injected on the line above.
        this.monoBehaviourFactory.Build<ServerTimeClientTicker>(new System.Func<ServerTimeClientTicker>(() => { return ServiceLocator.GetInstance().GetService<ServerTimeClientTicker>(); }));
        // Needs connectionClient, which BuildConnection has already set earlier in construction.
        ServiceLocator.GetInstance().GetService<NetworkDisconnectionOnDestroyClient>().networkConnection = this.connectionClient;
    }

    private void BuildDispatchers()
    {
        // Created with new rather than by the container. BuildConnection, called below, needs it
        // to exist.
        this.networkEventBus = new NetworkEventBus();
        this.eventDispatcher = this.container.Build<EventDispatcher>();
        this.commandFactory = this.container.Build<CommandFactory>();
        // Called last because the connection objects are built over networkEventBus.
        this.BuildConnection();
    }

    private void BuildConnection()
    {
        // Both are constructed over the same bus that RegisterLocalEventCommands later uses for
        // the connection-status commands.
        this.connectionClient = new NetworkClient(this.networkEventBus);
        this.connectionStatusHandler = new ConnectionStatusHandler(this.networkEventBus);
        GameObject connectionHandlerObject = new GameObject(StringPool.GetString(-685548967));
        // The component is given the status handler built just above, so that line must stay
        // before this one.
        connectionHandlerObject.AddComponent<NetworkConnectionEventHandlerUnityClient>().connectionStatusHandler = this.connectionStatusHandler;
        GameObject dataSenderObject = new GameObject(StringPool.GetString(-685548978));
        // The container injects the new component, and the value it returns is kept as dataSender.
        this.dataSender = this.container.Inject<DataSenderClientUnity>(dataSenderObject.AddComponent<DataSenderClientUnity>());
    }

    private void Initialise()
    {
        // Local bindings are made before server bindings; the server set depends on the game mode
        // read at that point.
        this.AddNetworkSystems();
        this.InjectNetworkServices();
        this.RegisterLocalEventCommands();
        this.RegisterServerEventCommands();
    }

    /// <summary>
    /// The network systems component is added before any service injection or event binding.
    /// </summary>
    private void AddNetworkSystems()
    {
        this.entitySystemContext.AddComponent(new NetworkSystemsComponent());
    }

    /// <summary>
    /// Calls DispatchEvent with an event id and a newly created command. An event can receive more
    /// than one command.
    /// </summary>
    private void RegisterServerEventCommands()
    {
        // The mode is read once here. A mode matching no case gets only the shared bindings after
        // the switch.
        switch (BattleFlags.GetGameModeType())
        {
            // Normal and Ranked share the full set of base, tower, core, megabot and surrender
            // bindings.
            case GameModeType.Normal:
            case GameModeType.Ranked:
            {
                // Three commands are bound to OnConnectedToRoom in this order: room
                // initialisation, then the team base request, then the fusion tower model request.
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnConnectedToRoom, this.commandFactory.CreateCommand<InitialiseRoomCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnConnectedToRoom, this.commandFactory.CreateCommand<RequestTeamBaseCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnConnectedToRoom, this.commandFactory.CreateCommand<RequestFusionTowerModelCommand>());
                // Each type argument names the payload type bound for that event, as TeamBaseData
                // does here.
                this.eventDispatcher.DispatchEvent<TeamBaseData>(NetworkEvents.NetworkEvent.TeamBase, this.commandFactory.CreateCommand<TeamBaseCommand>());
                this.eventDispatcher.DispatchEvent<FusionTowerData>(NetworkEvents.NetworkEvent.FusionTower, this.commandFactory.CreateCommand<FusionTowerCommand>());
                // CubeDestroyData is shared by DestroyBaseCube here, DestroyTowerCube below and
                // the shared DestroyCube binding, each with its own command.
                this.eventDispatcher.DispatchEvent<CubeDestroyData>(NetworkEvents.NetworkEvent.DestroyBaseCube, this.commandFactory.CreateCommand<DestroyBaseCubeCommand>());
                // Several events, such as TeamBaseLowHealth, are bound with RoomConnectedPayload
                // as the type argument.
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.TeamBaseLowHealth, this.commandFactory.CreateCommand<TeamBaseLowHealthCommand>());
                this.eventDispatcher.DispatchEvent<CubeDestroyData>(NetworkEvents.NetworkEvent.DestroyTowerCube, this.commandFactory.CreateCommand<DestroyTowerCubeCommand>());
                this.eventDispatcher.DispatchEvent<FusionTowerRespawnData>(NetworkEvents.NetworkEvent.FusionTowerRespawn, this.commandFactory.CreateCommand<FusionTowerRespawnCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.RespawnCooldownExpired, this.commandFactory.CreateCommand<RespawnCooldownCommand>());
                // PreSpawnCoreNotification and CoreExpired both use AttackEvent as the payload
                // type; CoreExpired binds ReloadCommand.
                this.eventDispatcher.DispatchEvent<AttackEvent>(NetworkEvents.NetworkEvent.PreSpawnCoreNotification, this.commandFactory.CreateCommand<PreSpawnCoreCommand>());
                this.eventDispatcher.DispatchEvent<SpawnCoreData>(NetworkEvents.NetworkEvent.SpawnCore, this.commandFactory.CreateCommand<SpawnCoreCommand>());
                this.eventDispatcher.DispatchEvent<AttackEvent>(NetworkEvents.NetworkEvent.CoreExpired, this.commandFactory.CreateCommand<ReloadCommand>());
                // MegabotData serves both MegabotExpired and SpawnMegabot below.
                this.eventDispatcher.DispatchEvent<MegabotData>(NetworkEvents.NetworkEvent.MegabotExpired, this.commandFactory.CreateCommand<MegabotExpiredCommand>());
                this.eventDispatcher.DispatchEvent<PickupCoreData>(NetworkEvents.NetworkEvent.PickupCore, this.commandFactory.CreateCommand<PickupCoreCommand>());
                this.eventDispatcher.DispatchEvent<DropCoreData>(NetworkEvents.NetworkEvent.DropCore, this.commandFactory.CreateCommand<DropCoreCommand>());
                this.eventDispatcher.DispatchEvent<ShieldStatesData>(NetworkEvents.NetworkEvent.SetShieldStates, this.commandFactory.CreateCommand<SetShieldStatesCommand>());
                this.eventDispatcher.DispatchEvent<MegabotData>(NetworkEvents.NetworkEvent.SpawnMegabot, this.commandFactory.CreateCommand<SpawnMegabotCommand>());
                // FreeRespawnPoint and SetRespawnWaitingTime are bound with these same commands in
                // the Pit case as well.
                this.eventDispatcher.DispatchEvent<RespawnPointData>(NetworkEvents.NetworkEvent.FreeRespawnPoint, this.commandFactory.CreateCommand<FreeRespawnPointCommand>());
                this.eventDispatcher.DispatchEvent<RespawnTimeData>(NetworkEvents.NetworkEvent.SetRespawnWaitingTime, this.commandFactory.CreateCommand<SetRespawnWaitingTimeCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameWonBaseDestroyed, this.commandFactory.CreateCommand<GameWonBaseDestroyedCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameLostBaseDestroyed, this.commandFactory.CreateCommand<GameLostBaseDestroyedCommand>());
                // GameWon gets GameWonCommand here, ChallengeGameWonCommand for Challenge and
                // ClassicMode, and PitGameWonCommand for Pit.
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameWon, this.commandFactory.CreateCommand<GameWonCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameLost, this.commandFactory.CreateCommand<GameLostCommand>());
                // SurrenderVoteData serves the vote start and current-votes events; declines and
                // times have their own data types.
                this.eventDispatcher.DispatchEvent<SurrenderVoteData>(NetworkEvents.NetworkEvent.SurrenderVoteStarted, this.commandFactory.CreateCommand<SurrenderVoteStartedCommand>());
                this.eventDispatcher.DispatchEvent<SurrenderVoteData>(NetworkEvents.NetworkEvent.CurrentSurrenderVotes, this.commandFactory.CreateCommand<CurrentSurrenderVotesCommand>());
                this.eventDispatcher.DispatchEvent<SurrenderDeclinedData>(NetworkEvents.NetworkEvent.SurrenderDeclined, this.commandFactory.CreateCommand<SurrenderDeclinedCommand>());
                this.eventDispatcher.DispatchEvent<SurrenderTimesData>(NetworkEvents.NetworkEvent.SetSurrenderTimes, this.commandFactory.CreateCommand<SetSurrenderTimesCommand>());
                // PlayerThreateningBase, RemoteEnemySpotted and CurrentGameTime are bound the same
                // way in the Challenge and ClassicMode case.
                this.eventDispatcher.DispatchEvent<PlayerThreateningBaseData>(NetworkEvents.NetworkEvent.PlayerThreateningBase, this.commandFactory.CreateCommand<PlayerThreateningBaseCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.RemoteEnemySpotted, this.commandFactory.CreateCommand<RemoteEnemySpottedCommand>());
                this.eventDispatcher.DispatchEvent<GameTimeData>(NetworkEvents.NetworkEvent.CurrentGameTime, this.commandFactory.CreateCommand<CurrentGameTimeCommand>());
                break;
            }

            // Challenge and ClassicMode get a reduced set with no base, tower, core, megabot or
            // surrender events.
            case GameModeType.Challenge:
            case GameModeType.ClassicMode:
            {
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnConnectedToRoom, this.commandFactory.CreateCommand<InitialiseRoomCommand>());
                this.eventDispatcher.DispatchEvent<PlayerThreateningBaseData>(NetworkEvents.NetworkEvent.PlayerThreateningBase, this.commandFactory.CreateCommand<PlayerThreateningBaseCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.RemoteEnemySpotted, this.commandFactory.CreateCommand<RemoteEnemySpottedCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameWon, this.commandFactory.CreateCommand<ChallengeGameWonCommand>());
                // GameLost keeps GameLostCommand here, the same as Normal and Ranked; Pit binds
                // PitGameLostCommand instead.
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameLost, this.commandFactory.CreateCommand<GameLostCommand>());
                this.eventDispatcher.DispatchEvent<GameTimeData>(NetworkEvents.NetworkEvent.CurrentGameTime, this.commandFactory.CreateCommand<CurrentGameTimeCommand>());
                break;
            }

            // Pit binds its own commands for room connection, game time, win and loss, and adds
            // leaderboard and mode-state events.
            case GameModeType.Pit:
            {
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnConnectedToRoom, this.commandFactory.CreateCommand<PitConnectedCommand>());
                // CurrentGameTime carries GameTimeData as in the other modes, but binds
                // PitGameTimeCommand.
                this.eventDispatcher.DispatchEvent<GameTimeData>(NetworkEvents.NetworkEvent.CurrentGameTime, this.commandFactory.CreateCommand<PitGameTimeCommand>());
                this.eventDispatcher.DispatchEvent<RespawnPointData>(NetworkEvents.NetworkEvent.FreeRespawnPoint, this.commandFactory.CreateCommand<FreeRespawnPointCommand>());
                this.eventDispatcher.DispatchEvent<PitLeaderBoardData>(NetworkEvents.NetworkEvent.PitLeaderBoardUpdate, this.commandFactory.CreateCommand<PitLeaderBoardUpdateCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameWon, this.commandFactory.CreateCommand<PitGameWonCommand>());
                this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.GameLost, this.commandFactory.CreateCommand<PitGameLostCommand>());
                this.eventDispatcher.DispatchEvent<RespawnTimeData>(NetworkEvents.NetworkEvent.SetRespawnWaitingTime, this.commandFactory.CreateCommand<SetRespawnWaitingTimeCommand>());
                this.eventDispatcher.DispatchEvent<PitModeStateData>(NetworkEvents.NetworkEvent.PitModeState, this.commandFactory.CreateCommand<PitModeStateCommand>());
                break;
            }
        }

        // Bindings from here on are made in every game mode, after the mode-specific set.
        this.eventDispatcher.DispatchEvent<AttackEvent>(NetworkEvents.NetworkEvent.BonusesFlushDone, this.commandFactory.CreateCommand<BonusesFlushDoneCommand>());
        this.eventDispatcher.DispatchEvent<GameScoreData>(NetworkEvents.NetworkEvent.UpdateGameScore, this.commandFactory.CreateCommand<UpdateGameScoreCommand>());
        this.eventDispatcher.DispatchEvent<GameStatsData>(NetworkEvents.NetworkEvent.UpdateGameStats, this.commandFactory.CreateCommand<UpdateGameStatsCommand>());
        this.eventDispatcher.DispatchEvent<GameStatsInitData>(NetworkEvents.NetworkEvent.InitialiseGameStats, this.commandFactory.CreateCommand<InitialiseGameStatsCommand>());
        // The object array passes networkEventBus as an argument when FreeSpawnPointCommand is
        // created. FreeSpawnPoint is a separate event from FreeRespawnPoint, though both carry
        // RespawnPointData.
        this.eventDispatcher.DispatchEvent<RespawnPointData>(NetworkEvents.NetworkEvent.FreeSpawnPoint, this.commandFactory.CreateCommand<FreeSpawnPointCommand>(new object[] { this.networkEventBus }));
        // Machine registration covers new machines, existing machines and client unregistration,
        // each with its own data type.
        this.eventDispatcher.DispatchEvent<MachineRegistrationData>(NetworkEvents.NetworkEvent.RegisterNewMachine, this.commandFactory.CreateCommand<RegisterNewMachineCommand>());
        this.eventDispatcher.DispatchEvent<ExistingMachineData>(NetworkEvents.NetworkEvent.RegisterExistingMachine, this.commandFactory.CreateCommand<RegisterExistingMachineCommand>());
        this.eventDispatcher.DispatchEvent<ClientUnregisteredData>(NetworkEvents.NetworkEvent.ClientUnregistered, this.commandFactory.CreateCommand<ClientUnregisteredCommand>());
        this.eventDispatcher.DispatchEvent<ClockCyclesListData>(NetworkEvents.NetworkEvent.AwardedClockCyclesPerPlayerList, this.commandFactory.CreateCommand<AwardedClockCyclesListCommand>());
        this.eventDispatcher.DispatchEvent<InputChangeData>(NetworkEvents.NetworkEvent.OnServerReceivedInputChange, this.commandFactory.CreateCommand<ServerInputChangeCommand>());
        this.eventDispatcher.DispatchEvent<CubeDestroyData>(NetworkEvents.NetworkEvent.DestroyCube, this.commandFactory.CreateCommand<DestroyCubeCommand>());
        // Weapon events follow: fire effects, misses, rail gun state and nano beam fire state.
        this.eventDispatcher.DispatchEvent<FireEffectData>(NetworkEvents.NetworkEvent.FireWeaponEffect, this.commandFactory.CreateCommand<FireWeaponEffectCommand>());
        this.eventDispatcher.DispatchEvent<FireMissData>(NetworkEvents.NetworkEvent.FireMiss, this.commandFactory.CreateCommand<FireMissCommand>());
        this.eventDispatcher.DispatchEvent<RailGunStateData>(NetworkEvents.NetworkEvent.RailGunState, this.commandFactory.CreateCommand<RailGunStateCommand>());
        this.eventDispatcher.DispatchEvent<NanoBeamFireStateData>(NetworkEvents.NetworkEvent.NanoBeamFireState, this.commandFactory.CreateCommand<NanoBeamFireStateCommand>());
        // The three nano beam hit events share NanoBeamHitsData and differ only in their command.
        this.eventDispatcher.DispatchEvent<NanoBeamHitsData>(NetworkEvents.NetworkEvent.NanoBeamHits, this.commandFactory.CreateCommand<NanoBeamHitsCommand>());
        this.eventDispatcher.DispatchEvent<NanoBeamHitsData>(NetworkEvents.NetworkEvent.NanoBeamBaseHits, this.commandFactory.CreateCommand<NanoBeamBaseHitsCommand>());
        this.eventDispatcher.DispatchEvent<NanoBeamHitsData>(NetworkEvents.NetworkEvent.NanoBeamTowerHits, this.commandFactory.CreateCommand<NanoBeamTowerHitsCommand>());
        // TimeToGameStart carries GameTimeData, like CurrentGameTime.
        this.eventDispatcher.DispatchEvent<GameTimeData>(NetworkEvents.NetworkEvent.TimeToGameStart, this.commandFactory.CreateCommand<TimeToGameStartCommand>());
        this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.EndGame, this.commandFactory.CreateCommand<EndGameCommand>());
        // All seven team base state events share TeamBaseStateData, each with its own command.
        this.eventDispatcher.DispatchEvent<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseState, this.commandFactory.CreateCommand<TeamBaseStateCommand>());
        this.eventDispatcher.DispatchEvent<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseCaptureStart, this.commandFactory.CreateCommand<TeamBaseCaptureStartCommand>());
        this.eventDispatcher.DispatchEvent<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseCaptureReset, this.commandFactory.CreateCommand<TeamBaseCaptureResetCommand>());
        this.eventDispatcher.DispatchEvent<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseCaptureStop, this.commandFactory.CreateCommand<TeamBaseCaptureStopCommand>());
        this.eventDispatcher.DispatchEvent<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseSectionComplete, this.commandFactory.CreateCommand<TeamBaseSectionCompleteCommand>());
        this.eventDispatcher.DispatchEvent<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseFinalSectionComplete, this.commandFactory.CreateCommand<TeamBaseFinalSectionCompleteCommand>());
        this.eventDispatcher.DispatchEvent<TeamBaseStateData>(NetworkEvents.NetworkEvent.TeamBaseInitialise, this.commandFactory.CreateCommand<TeamBaseInitialiseCommand>());
        // Getting and setting client pings share ClientPingsData.
        this.eventDispatcher.DispatchEvent<ClientPingsData>(NetworkEvents.NetworkEvent.GetClientPings, this.commandFactory.CreateCommand<GetClientPingsCommand>());
        this.eventDispatcher.DispatchEvent<ClientPingsData>(NetworkEvents.NetworkEvent.SetClientPing, this.commandFactory.CreateCommand<SetClientPingCommand>());
        this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.OnClientExitWorld, this.commandFactory.CreateCommand<ClientExitWorldCommand>());
        // container.Build supplies an IGameObjectFactory as a creation argument for
        // WarnPlayerCommand.
        this.eventDispatcher.DispatchEvent<WarnPlayerData>(NetworkEvents.NetworkEvent.WarnPlayer, this.commandFactory.CreateCommand<WarnPlayerCommand>(new object[] { this.container.Build<IGameObjectFactory>() }));
        this.eventDispatcher.DispatchEvent<RoomConnectedPayload>(NetworkEvents.NetworkEvent.AlignmentRectifierStarted, this.commandFactory.CreateCommand<AlignmentRectifierStartedCommand>());
        this.eventDispatcher.DispatchEvent<ClockCyclesConfirmedData>(NetworkEvents.NetworkEvent.AwardedClockCyclesConfirmed, this.commandFactory.CreateCommand<AwardedClockCyclesConfirmedCommand>());
        // Both first-detection confirmations share RadarConfirmData.
        this.eventDispatcher.DispatchEvent<RadarConfirmData>(NetworkEvents.NetworkEvent.ConfirmFirstRadarDetection, this.commandFactory.CreateCommand<ConfirmFirstRadarDetectionCommand>());
        this.eventDispatcher.DispatchEvent<RadarConfirmData>(NetworkEvents.NetworkEvent.ConfirmFirstSpotting, this.commandFactory.CreateCommand<ConfirmFirstSpottingCommand>());
        this.eventDispatcher.DispatchEvent<MapPingData>(NetworkEvents.NetworkEvent.MapPingEvent, this.commandFactory.CreateCommand<MapPingEventCommand>());
        this.eventDispatcher.DispatchEvent<HealSelfResponseData>(NetworkEvents.NetworkEvent.HealSelfResponse, this.commandFactory.CreateCommand<HealSelfResponseCommand>());
        this.eventDispatcher.DispatchEvent<DestroyHealCubesData>(NetworkEvents.NetworkEvent.DestroyHealCubesPointsAwarded, this.commandFactory.CreateCommand<FetchResultsCommand>());
        this.eventDispatcher.DispatchEvent<ConfirmedKillData>(NetworkEvents.NetworkEvent.ConfirmedKill, this.commandFactory.CreateCommand<ConfirmedKillCommand>());
    }

    /// <summary>
    /// Binds on networkEventBus rather than eventDispatcher, keyed by NetworkLocalEvent or
    /// NetworkEvent values.
    /// </summary>
    private void RegisterLocalEventCommands()
    {
        // OnMachineSpawned gets three commands, bound in order: registration, local handling, then
        // the view command, which receives dataSender as a creation argument.
        this.networkEventBus.DispatchCommand<NetworkEvents.NetworkLocalEvent>(NetworkEvents.NetworkLocalEvent.OnMachineSpawned, this.commandFactory.CreateCommand<RegisterMachineCommand>());
        this.networkEventBus.DispatchCommand<NetworkEvents.NetworkLocalEvent>(NetworkEvents.NetworkLocalEvent.OnMachineSpawned, this.commandFactory.CreateCommand<MachineSpawnedLocalCommand>());
        this.networkEventBus.DispatchCommand<NetworkEvents.NetworkLocalEvent>(NetworkEvents.NetworkLocalEvent.OnMachineSpawned, this.commandFactory.CreateCommand<MachineSpawnedViewCommand>(new object[] { this.dataSender }));
        // OnConnectionLost and OnDisconnectedFromServer both bind ConnectionLostCommand, and
        // OnFailedToConnectToServer binds FailedToConnectCommand. Each of these creations calls
        // container.Build for its own IGameObjectFactory argument.
        this.networkEventBus.DispatchCommand<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectionLost, this.commandFactory.CreateCommand<ConnectionLostCommand>(new object[] { this.container.Build<IGameObjectFactory>() }));
        this.networkEventBus.DispatchCommand<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnFailedToConnectToServer, this.commandFactory.CreateCommand<FailedToConnectCommand>(new object[] { this.container.Build<IGameObjectFactory>() }));
        this.networkEventBus.DispatchCommand<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnDisconnectedFromServer, this.commandFactory.CreateCommand<ConnectionLostCommand>(new object[] { this.container.Build<IGameObjectFactory>() }));
        // Each of the three connection-ending events also gets NetworkStateResetCommand, bound
        // after its first command.
        this.networkEventBus.DispatchCommand<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnConnectionLost, this.commandFactory.CreateCommand<NetworkStateResetCommand>());
        this.networkEventBus.DispatchCommand<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnFailedToConnectToServer, this.commandFactory.CreateCommand<NetworkStateResetCommand>());
        this.networkEventBus.DispatchCommand<NetworkEvents.NetworkEvent>(NetworkEvents.NetworkEvent.OnDisconnectedFromServer, this.commandFactory.CreateCommand<NetworkStateResetCommand>());
    }
}
