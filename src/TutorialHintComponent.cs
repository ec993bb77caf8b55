/*
 * Reports player actions to the hint manager so tutorial hints can advance. After injection it
 * subscribes one handler for each hint type that is still pending, provided its event source was
 * injected. Each handler reports its hint type and unsubscribes once the manager marks that type
 * completed. The input handlers report movement, look, jump, crouch, wheel and cursor-toggle
 * input. They remove this component from the entity context once no hint of their types is left.
 * Unsubscribing passes a new delegate for the same method on this instance, which relies on
 * delegates for the same method and target comparing equal.
 */
using System;
using System.Collections;
using UnityEngine;
using Svelto.Context;
using Svelto.DataStructures;
using Svelto.ES;
using Svelto.ES.Legacy;
using Svelto.IoC;

internal sealed class TutorialHintComponent : ComponentBase, CollectorBase, IInputHandler, IHandleMouseWheel, IInputComponent, Svelto.ES.IComponent
  {
    /// <summary>
    /// Used only to remove this component once its input-driven hints are gone.
    /// </summary>
    private IEntitySystemContext entityContext;
    private CubeEventHub cubeEvents;
    private HintManager hints;
    private IDispatchWorldSwitching worldSwitch;
    private CubeSelectorPresenter cubeSelector;
    private DepotPresenter depot;
    private TechTreePresenter techTree;
    private GaragePresenter garage;
    private GalaxyShopPresenter galaxyShop;
    private ICubeHolder cubeHolder;
    private ICubeCatalog cubeCatalog;
    private DamageEventSource damageEvents;
    private ScoreCalculator targets;
    private TargetLocator locator;
    /// <summary>
    /// Used only to check whether a shooter is registered before a shot counts.
    /// </summary>
    private CoreRegistry shootTriggers;
    private ArmouryService armoury;
    private PlacementAttemptEvents placementEvents;
    private CubePurchaseService cubePurchase;
    private CubeRulesService cubeRules;
    private PlayerHitEvents playerHits;
    private IInteractionBlocker topBar;
    private BuildModePresenter buildMode;
    private HintTypeEvents hintTypes;

    [Svelto.IoC.Inject]
    public IEntitySystemContext EntityContext
    {
      private get
      {
        return this.entityContext;
      }
      set
      {
        this.entityContext = value;
      }
    }

    [Svelto.IoC.Inject]
    public CubeEventHub CubeEvents
    {
      private get
      {
        return this.cubeEvents;
      }
      set
      {
        this.cubeEvents = value;
      }
    }

    [Svelto.IoC.Inject]
    public HintManager Hints
    {
      private get
      {
        return this.hints;
      }
      set
      {
        this.hints = value;
      }
    }

    [Svelto.IoC.Inject]
    public IDispatchWorldSwitching WorldSwitch
    {
      private get
      {
        return this.worldSwitch;
      }
      set
      {
        this.worldSwitch = value;
      }
    }

    [Svelto.IoC.Inject]
    public CubeSelectorPresenter CubeSelector
    {
      private get
      {
        return this.cubeSelector;
      }
      set
      {
        this.cubeSelector = value;
      }
    }

    [Svelto.IoC.Inject]
    public DepotPresenter Depot
    {
      private get
      {
        return this.depot;
      }
      set
      {
        this.depot = value;
      }
    }

    [Svelto.IoC.Inject]
    public TechTreePresenter TechTree
    {
      private get
      {
        return this.techTree;
      }
      set
      {
        this.techTree = value;
      }
    }

    [Svelto.IoC.Inject]
    public GaragePresenter Garage
    {
      private get
      {
        return this.garage;
      }
      set
      {
        this.garage = value;
      }
    }

    [Svelto.IoC.Inject]
    public GalaxyShopPresenter GalaxyShop
    {
      private get
      {
        return this.galaxyShop;
      }
      set
      {
        this.galaxyShop = value;
      }
    }

    [Svelto.IoC.Inject]
    public ICubeHolder CubeHolder
    {
      private get
      {
        return this.cubeHolder;
      }
      set
      {
        this.cubeHolder = value;
      }
    }

    [Svelto.IoC.Inject]
    public ICubeCatalog CubeCatalog
    {
      private get
      {
        return this.cubeCatalog;
      }
      set
      {
        this.cubeCatalog = value;
      }
    }

    [Svelto.IoC.Inject]
    public DamageEventSource DamageEvents
    {
      private get
      {
        return this.damageEvents;
      }
      set
      {
        this.damageEvents = value;
      }
    }

    [Svelto.IoC.Inject]
    public ScoreCalculator Targets
    {
      private get
      {
        return this.targets;
      }
      set
      {
        this.targets = value;
      }
    }

    [Svelto.IoC.Inject]
    public TargetLocator Locator
    {
      private get
      {
        return this.locator;
      }
      set
      {
        this.locator = value;
      }
    }

    [Svelto.IoC.Inject]
    public CoreRegistry ShootTriggers
    {
      private get
      {
        return this.shootTriggers;
      }
      set
      {
        this.shootTriggers = value;
      }
    }

    [Svelto.IoC.Inject]
    public ArmouryService Armoury
    {
      private get
      {
        return this.armoury;
      }
      set
      {
        this.armoury = value;
      }
    }

    [Svelto.IoC.Inject]
    public PlacementAttemptEvents PlacementEvents
    {
      private get
      {
        return this.placementEvents;
      }
      set
      {
        this.placementEvents = value;
      }
    }

    [Svelto.IoC.Inject]
    public CubePurchaseService CubePurchase
    {
      private get
      {
        return this.cubePurchase;
      }
      set
      {
        this.cubePurchase = value;
      }
    }

    [Svelto.IoC.Inject]
    public CubeRulesService CubeRules
    {
      private get
      {
        return this.cubeRules;
      }
      set
      {
        this.cubeRules = value;
      }
    }

    [Svelto.IoC.Inject]
    public PlayerHitEvents PlayerHits
    {
      private get
      {
        return this.playerHits;
      }
      set
      {
        this.playerHits = value;
      }
    }

    [Svelto.IoC.Inject]
    public IInteractionBlocker TopBar
    {
      private get
      {
        return this.topBar;
      }
      set
      {
        this.topBar = value;
      }
    }

    [Svelto.IoC.Inject]
    public BuildModePresenter BuildMode
    {
      private get
      {
        return this.buildMode;
      }
      set
      {
        this.buildMode = value;
      }
    }

    [Svelto.IoC.Inject]
    public HintTypeEvents HintTypes
    {
      private get
      {
        return this.hintTypes;
      }
      set
      {
        this.hintTypes = value;
      }
    }

    public void OnDependenciesInjected()
    {
      // Every report here passes -1 as its value. Only RefreshSelfShownHints passes a real value.
      this.Hints.Report(HintType.Always, -1);
      if (this.Hints.IsPending(HintType.EnterSimulation) && this.WorldSwitch != null)
        this.WorldSwitch.OnWorldIsSwitching.Add(this.WaitForEnterSimulation());
      if (this.Hints.IsPending(HintType.ReturnToWorkshop) && this.WorldSwitch != null)
        this.WorldSwitch.OnWorldIsSwitching.Add(this.WaitForReturnToWorkshop());
      if (this.Hints.IsPending(HintType.DriverSeatIsPlaced) && this.CubeEvents != null)
        this.CubeEvents.SubscribeCubeChanged(new Action<Cube>(this.OnDriverSeatPlaced));
      if (this.Hints.IsPending(HintType.DriverSeatIsDeleted) && this.CubeEvents != null)
        this.CubeEvents.SubscribeCubeSelected(new Action<Cube>(this.OnDriverSeatDeleted));
      if (this.Hints.IsPending(HintType.PlaceAnyCube) && this.CubeEvents != null)
        this.CubeEvents.SubscribeCubeChanged(new Action<Cube>(this.OnCubePlaced));
      if (this.Hints.IsPending(HintType.DeleteAnyCube) && this.CubeEvents != null)
        this.CubeEvents.SubscribeCubeSelected(new Action<Cube>(this.OnCubeDeleted));
      if (this.Hints.IsPending(HintType.OpenCubeSelector) && this.CubeSelector != null)
        this.CubeSelector.OnOpened(new Action(this.OnCubeSelectorOpened));
      if (this.Hints.IsPending(HintType.OpenDepot) && this.Depot != null)
        this.Depot.OnOpened(new Action(this.OnDepotOpened));
      if (this.Hints.IsPending(HintType.OpenTechTree) && this.TechTree != null)
        this.TechTree.AddOpenedListener(new Action(this.OnTechTreeOpened));
      if (this.Hints.IsPending(HintType.OpenGarage) && this.Garage != null)
        this.Garage.OnOpened(new Action(this.OnGarageOpened));
      if (this.Hints.IsPending(HintType.OpenGalaxyShop) && this.GalaxyShop != null)
        this.GalaxyShop.AddPurchaseSuccessListener(new Action(this.OnGalaxyShopOpened));
      if (this.Hints.IsPending(HintType.PurchaseCube) && this.CubePurchase != null)
        this.CubePurchase.OnPurchased(new Action(this.OnCubePurchased));
      if (this.Hints.IsPending(HintType.SelectRotateableCube) && this.CubeHolder != null)
        this.CubeHolder.OnCubeSelectedChanged += new Action<CubeTypeID>(this.OnRotateableCubeSelected);
      if (this.Hints.IsPending(HintType.SelectNonRotateableCube) && this.CubeHolder != null)
        this.CubeHolder.OnCubeSelectedChanged += new Action<CubeTypeID>(this.OnNonRotateableCubeSelected);
      if (this.Hints.IsPending(HintType.SelectACube) && this.CubeHolder != null)
        this.CubeHolder.OnCubeSelectedChanged += new Action<CubeTypeID>(this.OnCubeSelected);
      if (this.Hints.IsPending(HintType.CauseDamage) && this.DamageEvents != null)
        this.DamageEvents.OnDamage(new Action<int, FasterList<Cube>, bool>(this.OnDamageCaused));
      if (this.Hints.IsPending(HintType.AttemptPlaceCube_NoneLeft) && this.PlacementEvents != null)
        this.PlacementEvents.AddNoneLeftListener(new Action<CubeTypeID>(this.OnPlaceCubeNoneLeft));
      if (this.Hints.IsPending(HintType.AttemptPlaceCube_DuplicateDrivingSeat) && this.PlacementEvents != null)
        this.PlacementEvents.AddDuplicateDrivingSeatListener(new Action(this.OnPlaceCubeDuplicateDrivingSeat));
      if (this.Hints.IsPending(HintType.AttemptPlaceCube_MultipleGunTypes) && this.PlacementEvents != null)
        this.PlacementEvents.AddMultipleGunTypesListener(new Action(this.OnPlaceCubeMultipleGunTypes));
      if (this.Hints.IsPending(HintType.PlayerIsShot) && this.PlayerHits != null)
        this.PlayerHits.OnPlayerHit(new Action<int, FasterList<Cube>, bool>(this.OnPlayerShot));
      if (this.Hints.IsPending(HintType.OpenTopBar) && this.TopBar != null)
        this.TopBar.AddOpenedListener(new Action(this.OnTopBarOpened));
      if (this.Hints.IsPending(HintType.CloseTopBar) && this.TopBar != null)
        this.TopBar.AddClosedListener(new Action(this.OnTopBarClosed));
      if (this.Hints.IsPending(HintType.EnterBuildMode))
        this.BuildMode.AddScreenChangedListener(new Action(this.OnBuildModeEntered));
      if (this.HintTypes == null)
        return;
      // Optional source that can report any hint type. Its events are passed straight through.
      this.HintTypes.AddListener(new Action<HintType>(this.OnHintTypeTriggered));
    }

    public void TrackWeaponShots(BaseWeapon[] weapons)
    {
      // Does nothing unless the shoot hint is pending. Each call adds a listener to every weapon
      // in the array, and an empty array adds none.
      if (!this.Hints.IsPending(HintType.ShootWeapon))
        return;
      for (int index = 0; index < weapons.Length; ++index)
        weapons[index].GetShotEvents().AddShotListener(new Action<int>(this.OnWeaponShot));
    }

    public void RefreshSelfShownHints(int value)
    {
      foreach (Hint hint in this.Hints.hints)
      {
        // Reports once for each matching active hint. With two such hints, SelfShown is reported
        // twice with the same value.
        if (hint.IsActive && (hint.DisplayUntilEvent == HintType.SelfShown || hint.PauseAfterEvent == HintType.SelfShown))
          this.Hints.Report(HintType.SelfShown, value);
      }
    }

    public void HandleEditingInput(InputEditingData a)
    {
      if (a[EditingInputAxis.MULTIPLIER_AND_TOGGLE_CURSOR] != 0f)
        this.Hints.Report(HintType.ShowCursorInBuildMode, -1);
      // The component stays while any ShowCursorInBuildMode hint remains. Otherwise it removes
      // itself, which also stops character and wheel input.
      for (int index = 0; index < this.Hints.hints.Count; ++index)
      {
        if (this.Hints.hints[index].IsOfType(HintType.ShowCursorInBuildMode))
          return;
      }
      this.EntityContext.RemoveComponent(this);
    }

    public void HandleCharacterInput(InputCharacterData a)
    {
      if (a[CharacterInputAxis.HORIZONTAL] != 0f || a[CharacterInputAxis.VERTICAL] != 0f)
      {
        // Any horizontal or vertical input counts for both the character and the machine move
        // hint.
        this.Hints.Report(HintType.CharacterMove, -1);
        this.Hints.Report(HintType.MachineMove, -1);
      }
      if (a[CharacterInputAxis.JUMP] != 0f)
        this.Hints.Report(HintType.CharacterJump, -1);
      if (a[CharacterInputAxis.CROUCH] != 0f)
        this.Hints.Report(HintType.CharacterCrouch, -1);
      if (a[CharacterInputAxis.MOUSE_X] != 0f || a[CharacterInputAxis.MOUSE_Y] != 0f)
        this.Hints.Report(HintType.MoveMouseToLook, -1);
      if (this.Hints.hints == null)
        return;
      // The component stays while any of these six hint types remains, including RotateCube, which
      // the wheel handler reports.
      for (int index = 0; index < this.Hints.hints.Count; ++index)
      {
        if (this.Hints.hints[index].IsOfType(HintType.CharacterMove) || this.Hints.hints[index].IsOfType(HintType.MachineMove) || (this.Hints.hints[index].IsOfType(HintType.CharacterJump) || this.Hints.hints[index].IsOfType(HintType.CharacterCrouch)) || (this.Hints.hints[index].IsOfType(HintType.MoveMouseToLook) || this.Hints.hints[index].IsOfType(HintType.RotateCube)))
          return;
      }
      this.EntityContext.RemoveComponent(this);
    }

    public void HandleWheel(float a)
    {
      // Any nonzero wheel delta counts as rotating a cube.
      if (a == 0f)
        return;
      this.Hints.Report(HintType.RotateCube, -1);
    }

    public IEnumerator WaitForEnterSimulation()
    {
      // The flag is read once, when the coroutine first runs, and it ends after one yield.
      if (BattleFlags.inSimulation)
        this.Hints.Report(HintType.EnterSimulation, -1);
      yield return null;
    }

    public IEnumerator WaitForReturnToWorkshop()
    {
      // Same single check as WaitForEnterSimulation, with the flag reversed.
      if (!BattleFlags.inSimulation)
        this.Hints.Report(HintType.ReturnToWorkshop, -1);
      yield return null;
    }

    public void OnDriverSeatPlaced(Cube cube)
    {
      // Only driver seats count. Other cubes on the same event are ignored.
      if (!this.CubeRules.IsDriverSeat(cube.GetNode().cubeType))
        return;
      this.Hints.Report(HintType.DriverSeatIsPlaced, -1);
      if (!this.Hints.IsCompleted(HintType.DriverSeatIsPlaced))
        return;
      // Until the manager reports completion, the handler stays subscribed and keeps reporting.
      this.CubeEvents.UnsubscribeCubeChanged(new Action<Cube>(this.OnDriverSeatPlaced));
    }

    public void OnDriverSeatDeleted(Cube cube)
    {
      if (!this.CubeRules.IsDriverSeat(cube.GetNode().cubeType))
        return;
      this.Hints.Report(HintType.DriverSeatIsDeleted, -1);
      if (!this.Hints.IsCompleted(HintType.DriverSeatIsDeleted))
        return;
      // Removes this handler from the cube-selected event it was added to.
      this.CubeEvents.UnsubscribeCubeSelected(new Action<Cube>(this.OnDriverSeatDeleted));
    }

    public void OnCubePlaced(Cube cube)
    {
      // Any change event counts, driver seat or not.
      this.Hints.Report(HintType.PlaceAnyCube, -1);
      if (!this.Hints.IsCompleted(HintType.PlaceAnyCube))
        return;
      this.CubeEvents.UnsubscribeCubeChanged(new Action<Cube>(this.OnCubePlaced));
    }

    public void OnCubeDeleted(Cube cube)
    {
      // Any selection event counts as a deletion here.
      this.Hints.Report(HintType.DeleteAnyCube, -1);
      if (!this.Hints.IsCompleted(HintType.DeleteAnyCube))
        return;
      this.CubeEvents.UnsubscribeCubeSelected(new Action<Cube>(this.OnCubeDeleted));
    }

    public void OnCubeSelectorOpened()
    {
      this.Hints.Report(HintType.OpenCubeSelector, -1);
      if (!this.Hints.IsCompleted(HintType.OpenCubeSelector))
        return;
      // Removed only after completion, so each further opening is reported again until then.
      this.CubeSelector.RemoveOnOpened(new Action(this.OnCubeSelectorOpened));
    }

    public void OnDepotOpened()
    {
      this.Hints.Report(HintType.OpenDepot, -1);
      if (!this.Hints.IsCompleted(HintType.OpenDepot))
        return;
      // Same report-then-unsubscribe pattern as the cube selector.
      this.Depot.RemoveOnOpened(new Action(this.OnDepotOpened));
    }

    public void OnTechTreeOpened()
    {
      this.Hints.Report(HintType.OpenTechTree, -1);
      if (!this.Hints.IsCompleted(HintType.OpenTechTree))
        return;
      // Uses the tech tree's listener removal, matching AddOpenedListener above.
      this.TechTree.RemoveOpenedListener(new Action(this.OnTechTreeOpened));
    }

    public void OnGarageOpened()
    {
      this.Hints.Report(HintType.OpenGarage, -1);
      if (!this.Hints.IsCompleted(HintType.OpenGarage))
        return;
      // Same pattern for the garage.
      this.Garage.RemoveOnOpened(new Action(this.OnGarageOpened));
    }

    public void OnTopBarOpened()
    {
      this.Hints.Report(HintType.OpenTopBar, -1);
      if (!this.Hints.IsCompleted(HintType.OpenTopBar))
        return;
      // Open and close hints for the top bar are tracked by separate listeners and complete on
      // their own.
      this.TopBar.RemoveOpenedListener(new Action(this.OnTopBarOpened));
    }

    public void OnTopBarClosed()
    {
      this.Hints.Report(HintType.CloseTopBar, -1);
      if (!this.Hints.IsCompleted(HintType.CloseTopBar))
        return;
      // Removes only the closed listener. The opened one follows its own hint.
      this.TopBar.RemoveClosedListener(new Action(this.OnTopBarClosed));
    }

    public void OnGalaxyShopOpened()
    {
      this.Hints.Report(HintType.OpenGalaxyShop, -1);
      if (!this.Hints.IsCompleted(HintType.OpenGalaxyShop))
        return;
      this.GalaxyShop.AddPurchaseFailureListener(new Action(this.OnGalaxyShopOpened));
    }

    public void OnCubePurchased()
    {
      this.Hints.Report(HintType.PurchaseCube, -1);
      if (!this.Hints.IsCompleted(HintType.PurchaseCube))
        return;
      // Stops listening to purchases once the purchase hint completes.
      this.CubePurchase.RemoveOnPurchased(new Action(this.OnCubePurchased));
    }

    public void OnRotateableCubeSelected(CubeTypeID cubeType)
    {
      // Checks the catalog entry's canRotate flag. Non-rotatable cubes are left to the next
      // handler.
      if (!this.CubeCatalog.CubeTypeDataOf(cubeType).cubeData.canRotate)
        return;
      this.Hints.Report(HintType.SelectRotateableCube, -1);
      if (!this.Hints.IsCompleted(HintType.SelectRotateableCube))
        return;
      this.CubeHolder.OnCubeSelectedChanged -= new Action<CubeTypeID>(this.OnRotateableCubeSelected);
    }

    public void OnNonRotateableCubeSelected(CubeTypeID cubeType)
    {
      // The reverse test of OnRotateableCubeSelected, so any one selection advances exactly one of
      // those two hints.
      if (this.CubeCatalog.CubeTypeDataOf(cubeType).cubeData.canRotate)
        return;
      this.Hints.Report(HintType.SelectNonRotateableCube, -1);
      if (!this.Hints.IsCompleted(HintType.SelectNonRotateableCube))
        return;
      this.CubeHolder.OnCubeSelectedChanged -= new Action<CubeTypeID>(this.OnNonRotateableCubeSelected);
    }

    public void OnCubeSelected(CubeTypeID cubeType)
    {
      // Any selection counts, whatever its rotate ability.
      this.Hints.Report(HintType.SelectACube, -1);
      if (!this.Hints.IsCompleted(HintType.SelectACube))
        return;
      this.CubeHolder.OnCubeSelectedChanged -= new Action<CubeTypeID>(this.OnCubeSelected);
    }

    public void OnWeaponShot(int shooterId)
    {
      // Shots from shooters not registered in ShootTriggers do not count.
      if (!this.ShootTriggers.IsPlayerRegistered(shooterId))
        return;
      this.Hints.Report(HintType.ShootWeapon, -1);
      if (!this.Hints.IsCompleted(HintType.ShootWeapon))
        return;
      // On completion the listener is removed from every weapon under the shooter's target.
      // Weapons tracked elsewhere keep it.
      int playerID = this.Targets.xiv(TargetType.Player, shooterId);
      foreach (BaseWeapon weapon in this.Locator.GetTarget(TargetType.Player, playerID).GetComponentsInChildren<BaseWeapon>())
        weapon.GetShotEvents().RemoveShotListener(new Action<int>(this.OnWeaponShot));
    }

    public void OnDamageCaused(int shooterId, FasterList<Cube> cubes, bool isLocal)
    {
      // The shooter, cubes and local flag are ignored, so any damage event counts.
      this.Hints.Report(HintType.CauseDamage, -1);
      if (!this.Hints.IsCompleted(HintType.CauseDamage))
        return;
      this.DamageEvents.RemoveOnDamage(new Action<int, FasterList<Cube>, bool>(this.OnDamageCaused));
    }

    public void OnPlaceCubeNoneLeft(CubeTypeID cubeType)
    {
      // Any attempt with no cubes left counts, whatever the cube type.
      this.Hints.Report(HintType.AttemptPlaceCube_NoneLeft, -1);
      if (!this.Hints.IsCompleted(HintType.AttemptPlaceCube_NoneLeft))
        return;
      this.PlacementEvents.RemoveNoneLeftListener(new Action<CubeTypeID>(this.OnPlaceCubeNoneLeft));
    }

    public void OnPlaceCubeDuplicateDrivingSeat()
    {
      // Reported on each attempt until completion.
      this.Hints.Report(HintType.AttemptPlaceCube_DuplicateDrivingSeat, -1);
      if (!this.Hints.IsCompleted(HintType.AttemptPlaceCube_DuplicateDrivingSeat))
        return;
      this.PlacementEvents.RemoveDuplicateDrivingSeatListener(new Action(this.OnPlaceCubeDuplicateDrivingSeat));
    }

    public void OnPlaceCubeMultipleGunTypes()
    {
      // Same pattern for the multiple-gun-types rejection.
      this.Hints.Report(HintType.AttemptPlaceCube_MultipleGunTypes, -1);
      if (!this.Hints.IsCompleted(HintType.AttemptPlaceCube_MultipleGunTypes))
        return;
      this.PlacementEvents.RemoveMultipleGunTypesListener(new Action(this.OnPlaceCubeMultipleGunTypes));
    }

    public void OnPlayerShot(int shooterId, FasterList<Cube> cubes, bool isLocal)
    {
      // Any hit counts, whatever the shooter or local flag.
      this.Hints.Report(HintType.PlayerIsShot, -1);
      if (!this.Hints.IsCompleted(HintType.PlayerIsShot))
        return;
      this.PlayerHits.RemovePlayerHitListener(new Action<int, FasterList<Cube>, bool>(this.OnPlayerShot));
    }

    public void OnBuildModeEntered()
    {
      // Counts only when the screen after the change is None. Changes to any other screen are
      // ignored.
      if (this.BuildMode.GetCurrentScreen() != GuiScreens.None)
        return;
      this.Hints.Report(HintType.EnterBuildMode, -1);
      if (!this.Hints.IsCompleted(HintType.EnterBuildMode))
        return;
      this.BuildMode.RemoveScreenChangedListener(new Action(this.OnBuildModeEntered));
    }

    private void OnHintTypeTriggered(HintType hintType)
    {
      // Passes the triggered type straight to the manager with the same -1 value as the other
      // reports.
      this.Hints.Report(hintType, -1);
    }
  }
