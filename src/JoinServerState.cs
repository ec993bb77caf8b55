/*
 * Declares shared contracts for the client: an enum of service operation codes, a small
 * counted-message struct, and interfaces for lobby connection, input handling, cube inventory and
 * counts, command creation, room network dispatch and screen queries. Only enum values, one data
 * struct and interface signatures appear, so the code fixes numbering and method shapes rather
 * than behaviour. The input interfaces all extend IInputComponent and Svelto.ES.IComponent, so one
 * component can be handed to code expecting any of these views. Several contracts hand work back
 * through Action callbacks, such as subscriptions, readiness hooks and command execution.
 */
using System;
using System.Collections.Generic;
using Svelto.Command;
using UnityEngine;

/// <summary>
/// Codes mix data requests, failure kinds, progress text and cheat detections in one sequence. No
/// member has an explicit value, so each one's number is its position counted from zero:
/// INITIAL_PIO_LOAD is 0, LOAD_CASHPOINTS is 1. Inserting or reordering a member shifts the number
/// of every member after it, and that breaks any stored or transmitted numeric code.
/// </summary>
internal enum ServiceOperationCode
{
    INITIAL_PIO_LOAD,
    LOAD_CASHPOINTS,
    BUY_GC,
    LOAD_CATALOG,
    LOAD_CUBE_LIST,
    LOAD_TECHTREE,
    LOADING_BUNDLE,
    LOAD_PLAYERLEVELDATA,
    BUY_CUBES,
    DESTROYED_CUBES,
    FRIENDLY_FIRE_PENALTY,
    SERIOUS_BUYING_ERROR,
    LOAD_WALLET,
    SAVE_WALLET,
    LOAD_INVENTORY,
    SAVE_INVENTORY,
    DAILY_PLAY_BONUS,
    BRAVERY_BONUS,
    KILL_CHAIN_BONUS,
    RESET_KILL_CHAIN,
    RECORD_ENTER_GAME,
    SAVE_DAMAGED_CUBES,
    SET_CURRENT_ROBOT,
    SET_ROBOT_NAME,
    SAVE_MACHINE,
    LOAD_MACHINE,
    LOAD_GARAGE_DATA,
    SET_ROBOT_IN_GAME,
    LOAD_TECHPOINTS,
    SAVE_TECHPOINTS,
    ADD_TECHPOINTS,
    ADD_ENTER_BATTLE_TECHPOINTS,
    ADD_WIN_BATTLE_TECHPOINTS,
    ADD_BASE_CAPTURE_TECHPOINTS,
    AWARD_BASE_CAPTURE,
    UNLOCK_CUBES,
    LOAD_UNLOCKED_CUBES,
    LOAD_PLAYER_LEVEL,
    LOAD_CPUBONUS,
    REPORT_DAMAGED_CUBES,
    RETRIEVE_DAMAGED_CUBES,
    REPAIR_DAMAGED_CUBES,
    LOAD_TIER_DATA,
    LOAD_TOTAL_RP_EARNED,
    BUY_GARAGE_SLOT,
    REPORT_WIN,
    REPORT_LOSE,
    BUY_PREMIUM,
    LOAD_PREMIUM_PACK,
    LOAD_PREMIUM_DATA,
    LOAD_CHAT_SETTINGS,
    LOAD_CHAT_IGNORES,
    SAVE_CHAT_SETTINGS,
    RESET_DEMO_ACCOUNT,
    LOBBY_CONNECTION_FAILURE,
    LOBBY_INVALID_RESPONSE,
    LOBBY_CONNECTION_LOST,
    LOBBY_LOGON_GENERIC,
    LOBBY_TEMPORARILY_UNAVAILABLE,
    LOBBY_PLAYERIO_JOIN_ROOM,
    MULTIPLAYER_GAME_DISCONNECTION,
    MULTIPLAYER_IP_CONNECTION_FAILURE,
    MULTIPLAYER_PORT_CONNECTION_FAILURE,
    PLAYERIO_DISCONNECTION,
    GENERIC_FAIL,
    STARTUP_PHASE,
    REGISTRATION_FAIL,
    HIGH_DEMAND_REGISTRATION_FAIL,
    EXTRA_SERVICES_CONNECTION_FAILURE,
    EXTRA_SERVICES_JOIN_FAILURE,
    LOGIN_FAIL,
    LOGIN_FAIL_USERNAME,
    LOGIN_FAIL_PASSWORD,
    RETRIEVE_SERVER_TIME_FAILED,
    GET_ONLINE_PLAYER_COUNTS_FAILED,
    REFRESH_VAULT,
    LOGIN_STEP_TEXT_1,
    LOGIN_STEP_TEXT_2,
    LOGIN_STEP_TEXT_3,
    LOGIN_STEP_TEXT_4,
    HAX_SPEED,
    HAX_FIRERATE,
    HAX_FIREDAMAGE,
    HAX_FIRERANGE,
    HAX_FIREPOSITION,
    HAX_TELEPORT,
    HAX_EXCEPTION,
    HAX_INJECTION,
    HAX_AFK,
    SAVE_ERROR_GENERIC,
    SAVE_ERROR_INSUFFICIENT_CUBES,
    SAVE_ERROR_INSUFFICIENT_CPU,
    SAVE_ERROR_TOO_MANY_WEAPON_TYPES,
    SAVE_ERROR_INVALID_CUBE_POSITION,
    SAVE_ERROR_MULTIPLE_PILOT_SEAT,
    UNLOCK_CUBE_ERROR_NOT_PREMIUM,
    AWARD_FIRST_RADAR_DETECTION_BONUS,
    AWARD_DEFEND_THE_BASE_BONUS,
    LOAD_LAST_GAME_BONUS_REQUEST,
    AWARD_ASSIST_BONUS_REQUEST,
    AWARD_PROTECT_TEAM_MATE_REQUEST,
    SELL_ROBOT_REQUEST,
    DETACHED_CUBES_DETECTED,
    FINALISE_STEAM_TRANSACTION,
    STEAM_AUTHORIZATION_FAILED,
    LEADERBOARD_ADD_LAST_BATTLE_SCORE,
    LEADERBOARD_GET_PLAYER_RANGE_AND_INDEX,
    LEADERBOARD_GET_FRIEND_SCORES,
    LEADERBOARD_GET_RANGE_NAMES,
    ROBOTSHOP_LOADITEMLIST,
    ROBOTSHOP_LOADITEMDATA,
    ROBOTSHOP_PURCHASE,
    NEWROBOTSHOP_LOADITEMCOUNT,
    NEWROBOTSHOP_LOADITEMLIST,
    NEWROBOTSHOP_LOADITEMDATA,
    NEWROBOTSHOP_LOADSHOPEARNINGS,
    NEWROBOTSHOP_CLAIMSHOPEARNINGS,
    NEWROBOTSHOP_POSTRATING,
    JOINING_ROBOCRAFT,
    VALIDATE_USER,
    ROBOTSHOP_BUYROBOTBUTTON_BUY,
    ROBOTSHOP_BUYROBOTBUTTON_FEATUREURL,
    LOAD_LOADBALANCING,
    OBOSOLETE_CUBES,
    PLACEMENT_GLITCH_DETECTED,
    GET_LAST_BOSS_BATTLE_TIME_REQUEST,
    HAX_ASSIST_BONUS_EXCEPTION,
    HAX_KILL_BONUS_EXCEPTION,
    ENTER_GAME_REQUEST,
    NOTIFY_CURRENT_HEALTH,
    HAX_EAC_VIOLATION,
    HAX_EAC_BANNED,
    HAX_HEALING_ASSIST_BONUS_EXCEPTION,
    AWARD_HEALING_ASSIST_BONUS_REQUEST,
    HAX_PROTECT_TEAM_MATE_BONUS_REQUEST,
    BOSS_BATTLE_TIER_REQUEST_FAILED,
    APPLY_SERIAL_KEY,
    APPLY_PROMO_CODE,
    HERO_BONUS_REQUEST,
    LOAD_SPECIAL_ITEM_LIST,
    MULTIPLE_GUN_TYPES,
    EXCESS_CPU_USED,
    INCOMPATIBLE_CUBES,
    BELOW_MIN_CPU,
    PLATOON_TIER_CHANGED,
    ENTERING_EAC,
    HAX_DEFEND_THE_BASE_BONUS_REQUEST,
    PLACE_CUBE_MAKES_MEGABOT,
    SWITCH_GARAGE_TO_MEGABOT,
    GET_AUTH_TOKEN,
    HAX_EAC_NOTCONNECTED,
    HAX_EAC_AUTHENTICATIONFAILED,
    HAX_DESTROY_HEAL_CUBES_BONUS_EXCEPTION,
    HAX_SCOUT_BONUS_EXCEPTION,
    LOAD_GARAGE_SLOT_COST,
    LOAD_INCOME_SCALES_PREMIUM_FACTOR,
    LOAD_INCOME_SCALES_SELL_DATA,
    GET_GAME_VERSION,
    FLUSH_PLAYERS_BONUSES_REQUEST,
    GET_FRIEND_LIST_FAILED,
    REMOVE_FRIEND_FAILED,
    INVITE_FRIEND_FAILED,
    ACCEPT_FRIEND_FAILED,
    CANCEL_FRIEND_FAILED,
    DECLINE_FRIEND_FAILED,
    SET_WEAPON_STAT,
    LOAD_PLAYER_STATS,
    LOAD_MEGABOT_DATA,
    LOAD_GAME_SERVER_SETTINGS,
    LOGIN_CHECK_GAME_VERSION,
    VALIDATE_ROBOT,
    CANNOT_PLAY_INVALID_ROBOT,
    PLACED_NOT_OWNED_CUBES,
    LOAD_OVERCLOCKER_LEVEL_DATA,
    LOAD_OVERCLOCKER_ADVANCMENT_DATA,
    HEALED_CUBES_AWARD_REQUEST,
    AWARD_FIRST_SPOTTING_BONUS_REQUEST,
    ROBOT_DRAG_ERROR,
    LOAD_OVERCLOCKER_LEVEL_DATA_GAME_SERVER,
    GET_MAP_AUDIO_FAILED,
    FLUSH_NORMAL_MODE_PLAYERS_BONUSES_REQUEST,
    DESTROYED_PROTONIUM_CUBES_BONUS_REQUEST,
    LOAD_CONFIG_DATA,
    GET_DEV_MESSAGE,
    LOAD_FUSIONTOWERS_UPGRADE_DATA,
    LOAD_TOP_TIER,
    GET_MEGABOSS_TIME,
    GET_SIGNUP_DATE,
    GET_IS_MODERATOR,
    LOAD_LAST_RESULTS,
    LOBBY_CONNECTION_TIMEOUT,
    LOAD_RESPAWN_TIME_DATA,
    AUTHENTICATING,
    TIER_CLASS_DEP_LOAD,
    SAVE_GAME_AWARDS_REQUEST,
    SAVE_CLASSIC_MODE_PLAYER_GAME_AWARDS_REQUEST,
    SAVE_CLASSIC_MODE_GAME_AWARDS_REQUEST,
    CONNECTING_TO_SERVER,
    PURCHASE_RENTAL_BOT,
    LOAD_PLAYER_RENTALS,
    REMOVE_PLAYER_RENTAL,
    MARK_GAME_QUITTER,
    CLEAR_GAME_QUITTERS,
    AFK_WARNING,
    AFK_BLOCK_MESSAGE,
    LOAD_SCORE_MULTIPLIERS,
    LOAD_ARMOUR_RESTRICTION_DATA,
    LOAD_PLAYER_LEVEL_UP_REQUEST,
    GET_IS_FIRST_BATTLE,
    CONNECTION_TIMEOUT,
    ROBOT_ALREADY_RENTED,
    ROBOT_NOT_RENTED,
    NOT_ENOUGH_GC,
    NOT_ENOUGH_RP,
    LEVEL_TOO_LOW,
    /// <summary>
    /// This member is last, so its value equals the number of members above it, and each real code
    /// is below it.
    /// </summary>
    LENGTH_IS_THE_LAST_ONE
}

/// <summary>
/// A default instance has a null Message and zero Count and Limit. Both counts are uint, so they
/// can never be negative.
/// </summary>
internal struct PayloadInfo
{
    internal string Message;

    internal uint Count;

    internal uint Limit;
}

internal interface IFlagReceiver
{
    void SetFlag(bool flag);
}

/// <summary>
/// Also an IEditStateProvider, so any lobby client must satisfy that contract as well.
/// </summary>
internal interface ILobbyClient : IEditStateProvider
{
    /// <summary>
    /// Takes the entry-point table together with the user name and token in one call, so the caller
    /// must have all three before connecting.
    /// </summary>
    void Connect(GalaxyCashEntryPointTable entryPoints, string userName, string token);

    void Disconnect();

    void CancelConnection();

    void Retry();
}

internal interface IInputHandler : IInputComponent, Svelto.ES.IComponent
{
    void HandleCharacterInput(InputCharacterData charData);
}

/// <summary>
/// Subscribers receive a float and a uint, the same pair of types TryGetCubeValue hands back per
/// cube.
/// </summary>
internal interface ICubeInventory
{
    void Subscribe(Action<float, uint> closure);

    void Unsubscribe(Action<float, uint> closure);

    /// <summary>
    /// The return type is void despite the name, so no success flag comes back. The out rules of C#
    /// force every implementation to assign both values before returning, whatever the cube ID.
    /// </summary>
    void TryGetCubeValue(CubeTypeID cubeID, out float weightPerCube, out uint spaceTakenPerCube);

    void Refresh();
}

internal interface IActionRegistrar : ICallbackBase
{
    void RegisterCallback(Action closure);
}

/// <summary>
/// Key state comes as a whole dictionary of Unity KeyCode to bool, so one call delivers every
/// tracked key together rather than one event per key.
/// </summary>
internal interface KeyInputComponent : IInputComponent, Svelto.ES.IComponent
{
    void HandleKeyInput(global::System.Collections.Generic.Dictionary<global::UnityEngine.KeyCode, bool> dictionary);
}

internal interface IInputStateReset : IInputComponent, Svelto.ES.IComponent
{
    void ResetInput();
}

internal interface IContextProvider
{
    IRobotData GetContext();
}

internal interface IRadiusMultiplierSource
{
    float GetRadiusMultiplier();
}

/// <summary>
/// Stored as a byte. None is last, so it has value 3, and default(InviteStatus) is InviteSent (0),
/// not None. A field never assigned therefore reads as InviteSent.
/// </summary>
internal enum InviteStatus : byte
{
    InviteSent,
    InvitePending,
    Accepted,
    None
}

/// <summary>
/// Adds listener registration on top of IInputHandler, so an implementer both receives character
/// input through HandleCharacterInput and passes it on to the registered actions.
/// </summary>
internal interface IInputCharacterEvents : IInputHandler, IInputComponent, Svelto.ES.IComponent
{
    void AddCharacterListener(global::System.Action<InputCharacterData> action);

    void RemoveCharacterListener(global::System.Action<InputCharacterData> action);
}

internal interface IShieldable
{
    bool isEnemy
    {
        get;
    }

    void EnableShield(bool enable);
}

/// <summary>
/// The Send methods take a NetworkEvent and an AttackEvent payload and differ only in who gets it:
/// one player ID, an int array of IDs, all players, or a target player.
/// </summary>
internal interface RoomEventDispatcher
{
    void DispatchCommand(NetworkEvents.NetworkEvent evt, global::Svelto.Command.ICommand cmd);

    /// <summary>
    /// The generic overload restricts T to AttackEvent or a type derived from it.
    /// </summary>
    void DispatchCommand<T>(NetworkEvents.NetworkEvent evt, global::Svelto.Command.ICommand cmd) where T : AttackEvent;

    void SendToPlayer(NetworkEvents.NetworkEvent evt, int playerId, AttackEvent payload);

    void SendToPlayers(NetworkEvents.NetworkEvent evt, int[] recipientIds, AttackEvent payload);

    void SendToAll(NetworkEvents.NetworkEvent evt, AttackEvent payload);

    void SendToTarget(NetworkEvents.NetworkEvent evt, int playerId, AttackEvent payload);

    /// <summary>
    /// T is unconstrained and the payload travels as raw bytes; the second overload also takes a
    /// NetworkViewID.
    /// </summary>
    void SendData<T>(NetworkEvents.NetworkEvent evt, T rpcCall, byte[] data);

    void SendData<T>(NetworkEvents.NetworkEvent evt, T rpcCall, byte[] data, NetworkViewID networkViewId);
}

internal interface ItemDataSource
{
    LoadedItemList GetPlayer();
}

/// <summary>
/// Counts, limits and costs are uint, so none can be negative. AddCubes and RemoveCubes take a uint
/// amount as well.
/// </summary>
internal interface ICubeCountService
{
    void SubscribeCubeCount(Action<CubeTypeID, uint> action);

    void UnsubscribeCubeCount(Action<CubeTypeID, uint> action);

    uint GetCubeCount(CubeTypeID cubeId);

    uint GetCubeLimit(CubeTypeID cubeId);

    uint GetCubeCost(CubeTypeID cubeId);

    /// <summary>
    /// Takes a set of Cube items and an Action to run once the items are handled.
    /// </summary>
    void ProcessItems(IEnumerable<Cube> set, Action closure);

    /// <summary>
    /// WhenReady and OnLoaded both take a callback instead of returning state, so a caller supplies
    /// the work to run rather than polling.
    /// </summary>
    void WhenReady(Action action);

    void AddCubes(CubeTypeID cubeId, uint amount);

    void RemoveCubes(CubeTypeID cubeId, uint amount);

    void ClearCubeType(CubeTypeID cubeID);

    void SetCubeCount(CubeTypeID cubeId, uint amount);

    void ResetCubeCount(CubeTypeID cubeId);

    void ClearAll();

    bool HasCube(CubeTypeID cubeId);

    void OnLoaded(Action closure);
}

/// <summary>
/// Three CreateCommand overloads differ in how the instance is made: the parameterless one needs
/// new(), the Func one gets its instance from the caller's delegate, and the params one takes loose
/// arguments.
/// </summary>
internal interface CommandFactory
{
    TCommand CreateCommand<TCommand>() where TCommand : global::Svelto.Command.ICommand, new();

    /// <summary>
    /// This overload drops the new() constraint, so it also accepts command types without a public
    /// parameterless constructor.
    /// </summary>
    TCommand CreateCommand<TCommand>(global::System.Func<global::Svelto.Command.ICommand> action) where TCommand : global::Svelto.Command.ICommand;

    TCommand CreateCommand<TCommand>(params global::System.Object[] parameters) where TCommand : global::Svelto.Command.ICommand;

    /// <summary>
    /// Both ExecuteCommand overloads require new(), so only commands with a public parameterless
    /// constructor can be executed this way.
    /// </summary>
    void ExecuteCommand<TCommand>(global::System.Action<TCommand> action) where TCommand : global::Svelto.Command.ICommand, new();

    void ExecuteCommand<TCommand>() where TCommand : global::Svelto.Command.ICommand, new();
}

/// <summary>
/// Combines read-only queries for a screen's identity, top-bar style, shortcut mode and animation
/// handle with three separate bool checks: visible, enabled and active.
/// </summary>
internal interface ScoreBaseView : Svelto.ES.IComponent
{
    GuiScreens GetScreen();

    TopBarStyle GetTopBarStyle();

    ShortCutMode GetShortCutMode();

    bool IsVisible();

    AnimationHandle GetSession();

    bool IsEnabled();

    bool IsActive();
}

/// <summary>
/// Receives the full OverclockerLevelData for the new level rather than just a level number.
/// </summary>
internal interface ILevelUpListener
{
    void LevelUp(OverclockerLevelData levelData);
}

/// <summary>
/// Mouse input arrives as one InputMouseData per call, like the character path.
/// </summary>
internal interface IMouseInput : IInputComponent, Svelto.ES.IComponent
{
    void HandleMouseInput(InputMouseData data);
}
