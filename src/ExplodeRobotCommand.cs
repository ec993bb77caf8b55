/*
 * Blows up one machine. Execute maps the machine id given to the constructor to a player id with
 * Targets.xiv, and uses that player id to fetch the machine's rigidbody, target transform and
 * selected cubes. It starts an explosion effect at the rigidbody's world center of mass and passes
 * its result to the explode sound. It then throws the selected cubes as debris and deactivates the
 * machine's root object. Every injected property that Execute reads must be set before it runs.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Svelto.Command;
using Svelto.DataStructures;

internal sealed class ExplodeRobotCommand : Svelto.Command.ICommand
  {
    /// <summary>
    /// Starts at -1 and is replaced by the constructor argument.
    /// </summary>
    private int machineId = -1;
    private ScoreCalculator targets;
    private TargetLocator locator;
    private CoreLocator machinePhysics;
    private MachineEffectsService effects;
    private ExplosionDataProvider explosionData;
    private ExplosionEffectService explosionEffects;
    private CoreRegistry triggers;
    private IMachineTeleportAudio teleportAudio;

    [Svelto.IoC.Inject]
    internal ScoreCalculator Targets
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
    internal TargetLocator Locator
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
    internal CoreLocator MachinePhysics
    {
      private get
      {
        return this.machinePhysics;
      }
      set
      {
        this.machinePhysics = value;
      }
    }

    [Svelto.IoC.Inject]
    internal MachineEffectsService Effects
    {
      private get
      {
        return this.effects;
      }
      set
      {
        this.effects = value;
      }
    }

    [Svelto.IoC.Inject]
    internal ExplosionDataProvider ExplosionData
    {
      private get
      {
        return this.explosionData;
      }
      set
      {
        this.explosionData = value;
      }
    }

    [Svelto.IoC.Inject]
    internal ExplosionEffectService ExplosionEffects
    {
      private get
      {
        return this.explosionEffects;
      }
      set
      {
        this.explosionEffects = value;
      }
    }

    [Svelto.IoC.Inject]
    internal CoreRegistry Triggers
    {
      private get
      {
        return this.triggers;
      }
      set
      {
        this.triggers = value;
      }
    }

    [Svelto.IoC.Inject]
    internal IMachineTeleportAudio TeleportAudio
    {
      private get
      {
        return this.teleportAudio;
      }
      set
      {
        this.teleportAudio = value;
      }
    }

    public ExplodeRobotCommand(int machineId)
    {
      this.machineId = machineId;
    }

    public void Execute()
    {
      this.ExplodeRobot(this.machineId);
    }

    private void ExplodeRobot(int machineId)
    {
      // Every lookup below uses the player id returned here. Only ThrowDebris is still given the
      // original machine id.
      int playerID = this.Targets.xiv(TargetType.Player, machineId);
      Rigidbody rigidbody = this.MachinePhysics.GetRigidBody(TargetType.Player, playerID);
      // The effect is placed at the rigidbody's world center of mass, which need not match the
      // transform's position.
      this.TeleportAudio.PlayExplodeRobotSound(this.ExplosionEffects.StartExplosion(rigidbody.worldCenterOfMass));
      Transform transform = this.Locator.GetTarget(TargetType.Player, playerID).transform;
      // The object deactivated at the end is the root that MachineRootFinder returns for the
      // target, so its whole hierarchy goes inactive with it.
      GameObject gameObject = MachineRootFinder.FindRoot(transform).transform.gameObject;
      // For example, with 12 selected cubes the list below gets capacity 12 and is filled from an
      // array copy of the set. With none, no debris is thrown.
      HashSet<Cube> cubes = this.ExplosionData.GetBallisticNumbers(TargetType.Player, playerID).GetSelectedCubes();
      if (cubes.Count > 0)
      {
        FasterList<Cube> data = new FasterList<Cube>(cubes.Count);
        data.AddRange(Enumerable.ToArray<Cube>(cubes));
        this.ExplosionEffects.ThrowDebris(data, rigidbody, TargetType.Player, machineId);
      }
      // Runs after every call that used the rigidbody and transforms taken from this hierarchy.
      gameObject.SetActive(false);
    }
  }
