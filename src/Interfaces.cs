/*
 * Declares the contracts and small value types shared across the game's UI, input, networking and
 * scene code; nothing here has behavior of its own. Listener-style contracts mostly expose paired
 * add and remove methods taking System.Action callbacks, while a few views declare C# events
 * instead. The six request contracts combine IAnswerOnComplete<T> with IServiceRequest and differ
 * only in their answer type. Registry access is layered: IListenerRegistryProvider hands out an
 * ItemQueryHost, and IListenerRegistryContextProvider hands out IListenerRegistryExtended, which
 * builds on ItemQueryHost. Enums that end in a count-like member use it as the number of real
 * values before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Svelto.ServiceLayer;
using UnityEngine;

/// <summary>
/// Returns an IEnumerator, so an implementation can be handed to Unity's StartCoroutine to run
/// against the given object and label.
/// </summary>
internal interface ILabelRoutineProvider
{
  IEnumerator RunLabelRoutine(GameObject target, UILabel label);
}

internal interface IToggleState
{
  void SetToggled(bool toggled);
}

internal interface ComponentBase : IInputComponent, Svelto.ES.IComponent
{
  void HandleEditingInput(InputEditingData editingData);
}

/// <summary>
/// T is inferred from the argument passed to Chain, so callers need not name it; the result is
/// itself a Svelto ICommand.
/// </summary>
internal interface CommandBase : Svelto.Command.IInjectableCommand
{
  Svelto.Command.ICommand Chain<T>(T data);
}

internal interface IMothershipPropControl
{
  bool IsPropActive();
  AnimationHandle GetPropState();
  bool IsPropReady();
  void SetActivator(Mothership.MothershipPropActivator activator);
  void ActivateProp();
  void DeactivateProp();
}

internal interface IIndexedToggleEvents
{
  void AddToggleListener(System.Action<int, bool> listener);
  void RemoveToggleListener(System.Action<int, bool> listener);
}

internal interface CollectorBase : Svelto.IoC.IInitialize
{
  void OnDependenciesInjected();
}

/// <summary>
/// Both this interface and IProviderBase declare a parameterless GetDataHandle that differs only in
/// return type, so an implementer must supply both, at least one as an explicit interface
/// implementation; a call through this interface type resolves to the IValueSource&lt;T0&gt;
/// version.
/// </summary>
internal interface IGenericProvider<T0> : IProviderBase
{
  IValueSource<T0> GetDataHandle();
}

/// <summary>
/// One of the six same-shaped request contracts: the answer type, here FriendInvite, comes from
/// IAnswerOnComplete&lt;T&gt;, and OnRequestComplete takes no arguments.
/// </summary>
internal interface IWelcomeMessageRequest : IAnswerOnComplete<FriendInvite>, IServiceRequest
{
  void OnRequestComplete();
}

/// <summary>
/// Mutable value type holding four unsigned 32-bit indices; it is copied on assignment, so edits to
/// a copy do not reach the original.
/// </summary>
internal struct IndexQuad
{
  public UInt32 firstIndex;
  public UInt32 secondIndex;
  public UInt32 thirdIndex;
  public UInt32 fourthIndex;
}

internal interface IPingPrefabProvider : Svelto.ES.IComponent
{
  GameObject GetPingPrefabOfType(Simulation.PingType type);
  GameObject GetPingParent();
}

internal interface IFriendActionsComponent : Svelto.ES.IComponent
{
  void AddAcceptListener(System.Action listener);
  void RemoveAcceptListener(System.Action listener);
  void AddDeclineListener(System.Action listener);
  void RemoveDeclineListener(System.Action listener);
  void ShowFriendMenu();
  void HideFriendMenu();
  void SetFriendMenuEnabled(bool enabled);
}

internal interface IPlatoonInviteRequest : IAnswerOnComplete<PlatoonInvite>, IServiceRequest
{
  void OnRequestComplete();
}

internal interface IInputToggle : IInputComponent, Svelto.ES.IComponent
{
  void SetInputEnabled(bool enabled);
}

/// <summary>
/// A default ToggleData has isEnabled false and all three values 0, which is also what each element
/// of a new array holds.
/// </summary>
internal struct ToggleData
{
  public bool isEnabled;
  public UInt32 firstValue;
  public UInt32 secondValue;
  public UInt32 thirdValue;
}

internal interface IAudioStoppable : Svelto.ES.IComponent
{
  void StopAudio();
}

internal interface IRecordStore
{
  System.Collections.Generic.Dictionary<UInt32, RentalGarageData> GetRecordsById();
  void AddOnLoaded(System.Action p0);
  void LoadRecords();
  void RemoveOnLoaded(System.Action p0);
  RentalGarageData GetRecord(UInt32 p0);
  /// <summary>
  /// Try pattern: the bool result says whether a timestamp exists for the id, and C# requires every
  /// implementation to assign the out DateTime even when returning false.
  /// </summary>
  bool TryGetTimestamp(UInt32 p0, out DateTime p1);
}

internal interface IArgumentCommand : Svelto.Command.ICommand
{
  Svelto.Command.ICommand ChainWithArguments(object[] arguments);
}

internal interface IPingView : Svelto.ES.IComponent
{
  /// <summary>
  /// Unlike most contracts here, this view exposes C# events, so subscribers attach with += and
  /// detach with -=.
  /// </summary>
  event System.Action OnPingDestroyed;
  event System.Action<float, float, int> InitializePingTimesAndNumber;
  void ShowPingAtLocation(Vector3 p0, Simulation.PingType p1, string p2, float p3);
}

internal interface IGarageDataStore
{
  void AddCubeListener(System.Action<UInt32> listener);
  void RemoveCubeListener(System.Action<UInt32> listener);
  void RequestCubeUnlock(CubeTypeID p0, System.Action<bool> p1);
  void SubscribeStatusChanged(System.Action<bool, bool> listener);
  bool IsReady();
  UInt32 GetCubeCount();
  void SubscribeResult(System.Action<bool> listener);
  void SubscribeResult(uint p0, System.Action<bool> p1);
}

internal interface IFriendEntriesRequest : IAnswerOnComplete<System.Collections.Generic.IList<FriendEntry>>, IServiceRequest
{
  void OnRequestComplete();
}

internal interface ObjectEvents
{
  void AddIntListener(System.Action<int> listener);
  void RemoveIntListener(System.Action<int> listener);
  void AddIntStringListener(System.Action<int, string> listener);
  void RemoveIntStringListener(System.Action<int, string> listener);
  void AddIntPairListener(System.Action<int, int> listener);
  void RemoveIntPairListener(System.Action<int, int> listener);
  void SetIntPair(int first, int second);
}

internal interface IListenerRegistryContextProvider
{
  IListenerRegistryExtended GetContext();
}

internal interface PlatoonRequest : IAnswerOnComplete<PlatoonData>, IServiceRequest
{
  void OnRequestComplete();
}

/// <summary>
/// Pairs an ItemIdentifier with an int index; a default instance has index 0 and nothing in the
/// struct marks it as unset.
/// </summary>
internal struct PositionedItem
{
  public ItemIdentifier element;
  public int index;
}

/// <summary>
/// Values are implicit, counting from NONE = 0, so LENGTH_IS_THE_LAST_ONE equals 23, the number of
/// members before it; that only holds while it stays last.
/// </summary>
internal enum FriendRequestError
{
  NONE,
  UNEXPECTED_ERROR,
  USER_DOES_NOT_EXIST,
  USER_ALREADY_FRIENDS,
  MAX_FRIENDS,
  TARGET_MAX_FRIENDS,
  USER_NOT_FRIEND,
  INVITE_ALREADY_SENT,
  USER_IS_SELF,
  DATABASE_ERROR,
  USER_NOT_ONLINE,
  AUTO_DECLINED_FRIEND,
  USER_ACCEPTS_PLATOON_INVITES_FROM_FRIENDS_ONLY,
  PLATOON_IS_FULL,
  USER_NOT_IN_PLATOON,
  USER_NOT_PLATOON_LEADER,
  NO_INVITE_TO_ACCEPT,
  ALREADY_INVITED,
  THEY_NOT_IN_PLATOON,
  THEY_NOT_PLATOON_LEADER,
  WAITING_FOR_INVITE_RESPONSE,
  INVALID_USERNAME,
  NO_CONNECTION,
  LENGTH_IS_THE_LAST_ONE
}

internal interface ItemQueryHost
{
  /// <summary>
  /// TListener appears in no parameter, so it cannot be inferred, and since C# infers all type
  /// arguments or none, callers write both explicitly; the handler comes back typed as TListener.
  /// </summary>
  TListener RegisterListener<TListener, T>(System.Action<T> callback) where TListener : IValueHandler<T>;
  void RemoveListener(ICallbackBase listener);
}

internal interface IMapPingView : Svelto.ES.IComponent
{
  Color GetMapPingInitialColor();
  Vector3 GetMapPingInitialScale();
  float GetCameraDistance();
  float GetDecresingColorPercentage();
  float GetScalingUpPercentage();
  void SetMapPingScale(Vector3 scale);
  void SetMapPingColor(Color p0, Color p1);
  void SetMapPingLabel(string label);
}

internal interface IResettable
{
  void Reset();
  void Clear();
}

internal interface ICallbackRegistry
{
  /// <summary>
  /// The three overloads differ by generic arity and by the handler constraint (single-value,
  /// two-argument or no-argument callback); Handler never appears in a parameter, so every call
  /// names its type arguments.
  /// </summary>
  Handler RegisterCallback<Handler, CallBackArg>(System.Action<CallBackArg> callback) where Handler : IValueHandler<CallBackArg>;
  Handler RegisterCallback<Handler, CallBackArg1, CallbackArg2>(System.Action<CallBackArg1, CallbackArg2> callback) where Handler : IDualArgCallback<CallBackArg1, CallbackArg2>;
  Handler RegisterCallback<Handler>(System.Action callback) where Handler : IActionRegistrar;
}

internal interface IProviderBase
{
  IValueMarker GetDataHandle();
}

internal interface ISettingsStore
{
  void InitializeAndSet(Fabric.GroupComponent p0, Fabric.GroupComponent p1, Fabric.GroupComponent p2);
  void SaveSettings();
}

internal interface GalaxyShopPresenter
{
  void AddPurchaseSuccessListener(System.Action p0);
  void AddPurchaseFailureListener(System.Action p0);
  void ResetPurchases();
  void ProcessPurchase(ILobbyClient p0);
  void ProcessRefund(RefundRequest p0);
  void SetCurrency(RealMoneyCurrency p0);
}

internal interface PlacementFlags
{
  bool HasFirstMovementFlag();
  bool HasSecondMovementFlag();
  bool HasThirdMovementFlag();
  bool IsCrouching();
  bool IsFalling();
  Int3 GetCurrentCell();
  bool IsBlocked();
  void SetBlocked(bool blocked);
  void SetMovementFlags(bool p0, bool p1, bool p2);
}

/// <summary>
/// Implicit values give top 0, mid 1, Bottom 2, so count is 3, the number of regions before it.
/// </summary>
internal enum ScreenRegion
{
  top,
  mid,
  Bottom,
  count
}

internal interface IListenerRegistryProvider
{
  ItemQueryHost GetListenerRegistry();
}

/// <summary>
/// Num is 5, the number of channel kinds declared before it.
/// </summary>
internal enum ChannelKind
{
  Mothership,
  Simulation,
  SimulationTeam,
  Platoon,
  Friend,
  Num
}

internal interface IUpgradeable
{
  void Upgrade(float p0);
}

internal interface IValueBase
{
  void Activate();
}

internal interface IFloatEventSource
{
  void AddUintFloatListener(System.Action<uint, float> listener);
  void AddUintListener(System.Action<uint> listener);
  void RemoveUintFloatListener(System.Action<uint, float> listener);
  void RemoveUintListener(System.Action<uint> listener);
}

internal interface ICharacterInputListeners : IInputHandler, IInputComponent, Svelto.ES.IComponent
{
  void AddCharacterInputListener(System.Action<InputCharacterData> listener);
  void RemoveCharacterInputListener(System.Action<InputCharacterData> listener);
}

/// <summary>
/// Registering is the zero value, so a field of this type that is never assigned reads as
/// Registering.
/// </summary>
internal enum RegistrationState
{
  Registering,
  Registered,
  Blocked,
  EnteringGame,
  Deregistering,
  Deregistered
}

/// <summary>
/// Nodes link three ways: to a parent via GetParent and SetParent, to neighbours via GetPrevious
/// and GetNext, and to children via GetChildren, which returns SceneNode items rather than
/// ISpatialNode.
/// </summary>
internal interface ISpatialNode
{
  float GetExtent();
  double GetWeight();
  Bounds GetBounds();
  ISpatialNode GetParent();
  void SetParent(ISpatialNode parent);
  bool IsVisible();
  bool IsActive();
  System.Collections.Generic.List<SceneNode> GetChildren();
  ISpatialNode GetPrevious();
  ISpatialNode GetNext();
  void Initialize();
  void Release();
  ISpatialNode Merge(ISpatialNode p0);
  ISpatialNode Split(ISpatialNode p0);
  bool IsDirty();
  void SetDirty(bool dirty);
}

internal interface ITimeSpanRequest : IAnswerOnComplete<TimeSpan>, IServiceRequest
{
  void OnRequestComplete();
}

/// <summary>
/// IProviderBase hands out this marker; GetPayload returns object, so callers must cast it to the
/// type they expect.
/// </summary>
internal interface IValueMarker
{
  bool IsLoaded();
  object GetPayload();
  void Unload();
}

internal interface IBattleStatsModeSwitchInput : IInputComponent, Svelto.ES.IComponent
{
  event System.Action<BSMode> OnSwitch;
  void SwitchMode(BSMode mode);
}

internal interface IStringArrayRequest : IAnswerOnComplete<string[]>, IServiceRequest
{
  void OnRequestComplete();
}

/// <summary>
/// Adds a RegisterListener overload with three type parameters for two-argument callbacks beside
/// the inherited two-parameter one; C# tells them apart by generic arity.
/// </summary>
internal interface IListenerRegistryExtended : ItemQueryHost
{
  void RegisterSimpleListener(System.Action listener);
  TListener RegisterListener<TListener, T1, T2>(System.Action<T1, T2> callback) where TListener : IDualArgCallback<T1, T2>;
}

internal interface IConfirmInput : IInputComponent, Svelto.ES.IComponent
{
  void Confirm();
}

internal interface IDismissInput : IInputComponent, Svelto.ES.IComponent
{
  void Dismiss();
}

internal interface ILobbyService
{
  void RequestRoomMode(PlayerIOClient.Client p0, string p1, System.Action<string, GameModeType> p2);
  void CreateRoom(PlayerIOClient.Client p0, GameModeType p1, string p2, System.Action<string> p3);
  bool ValidateRoom(string p0, GameModeType p1);
}

internal interface IInputActionHandler : IInputComponent, Svelto.ES.IComponent
{
  void HandleAction();
}

/// <summary>
/// TIME_OUT is 0 and LENGTH_IS_THE_LAST_ONE is 8, the count of error kinds; unlike
/// FriendRequestError there is no member for success.
/// </summary>
internal enum ConnectionError
{
  TIME_OUT,
  DATA_CORRUPTED,
  MESSAGE_NOT_CORRECTLY_SETUP,
  SERVER_DID_NOT_REPLY_CORRECTLY,
  IMPOSSIBLE_TO_JOIN_ROOM,
  SERVER_WAS_UNABLE_TO_REPLY,
  CLIENT_HAS_BEEN_DISCONNECTED,
  SUCCESS_FUNCTION_FAILED,
  LENGTH_IS_THE_LAST_ONE
}

/// <summary>
/// Owner-id listeners are added one at a time but dropped together through ResetListeners, since no
/// per-listener removal is declared.
/// </summary>
internal interface IOwnerIdentity
{
  void SetOwnerId(UInt32 ownerId);
  void AddOwnerIdListener(System.Action<UInt32> listener);
  void ResetListeners();
}

internal interface ISpawnPointProvider
{
  void SetSpawningPoints(int p0, SpawningPoint[] p1);
  SpawningPoint GetSpawningPoint(int p0, bool p1);
}
