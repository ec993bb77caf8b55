/*
 * Finds, for each target near a point, the closest of its cubes hit by a ray. OverlapSphere
 * collects colliders on four target layers. For each collider, the target's root, id, ballistic
 * data and rigidbody are looked up, and a voxel raycast is cast from the origin toward the
 * collider against that target's cubes. Each hit records the cube and its world distance, by id,
 * in the dictionary for players, team bases or fusion towers. The static query and hit objects are
 * reused on every call, so calls must not run concurrently.
 */
using System.Collections.Generic;
using UnityEngine;

internal static class TargetFinder {
  /// <summary>
  /// One bit per layer, so OverlapSphere returns only colliders on these four layers.
  /// </summary>
  public static int TargetLayerMask = 1 << GameLayers.PlayerMachine | 1 << GameLayers.TeamBase | 1 << GameLayers.FusionTower | 1 << GameLayers.EqualizerTower;

  /// <summary>
  /// Shared scratch objects, reused to avoid allocating per collider.
  /// </summary>
  static VoxelRaycaster.RaycastQuery _tempHit = new VoxelRaycaster.RaycastQuery();
  static VoxelRaycaster.RaycastHit _sHit = new VoxelRaycaster.RaycastHit();
  
  public static void FindTargets(SearchQuery aOptions, SearchInputs aDependencies, ref SearchResults aResults) {
    // Fresh dictionaries replace whatever the caller passed in, discarding earlier results.
    aResults.PlayerTargets = new Dictionary<int, TargetEntry>();
    aResults.TeamBaseTargets = new Dictionary<int, TargetEntry>();
    aResults.FusionTowerTargets = new Dictionary<int, TargetEntry>();
    
    Collider[] hitColliders = Physics.OverlapSphere(aOptions.Origin, aOptions.Radius, TargetLayerMask);
    for (int i = 0; i < hitColliders.Length; i++) {
      Collider collider = hitColliders[i];
      Transform targetTransform = collider.transform;
      // For box colliders the rotated box centre is added. Example: origin (0,0,0), transform at
      // (10,0,0), centre (0,1,0), no rotation gives a direction of (10,1,0).
      Vector3 attackToTargetDirection = targetTransform.position - aOptions.Origin;
      if (collider is BoxCollider) {
        attackToTargetDirection += targetTransform.rotation * (collider as BoxCollider).center;
      }
      
      TargetType hitType = TargetTypeUtility.GetTargetType(targetTransform.gameObject.layer);
      
      if (!TargetTypeUtility.ShouldProcessTarget(hitType)) {
        continue;
      }
      
      GameObject hitObject = MachineRootFinder.FindRoot(targetTransform);
      int hitID = aDependencies.TargetIndex.FindTargetID(hitType, hitObject);
      DamageArea hitBallisticNumbers = aDependencies.BalanceLookup.GetBallisticNumbers(hitType, hitID);
      Rigidbody hitRigidbody = aDependencies.RigidbodyLookup.GetRigidBody(hitType, hitID);
      
      // Reset overwrites all state left in the shared query from the previous collider.
      _tempHit.Reset(aOptions.Origin, hitRigidbody, aOptions.Origin, attackToTargetDirection.normalized, aOptions.Radius, hitBallisticNumbers, hitType, default(Byte3?));
      bool hitFound = VoxelRaycaster.Raycast(_tempHit, ref _sHit);
      
      if (!hitFound) {
        continue;
      }

      TargetEntry currentTarget = new TargetEntry();
      currentTarget.Target = hitBallisticNumbers.GetCube(_sHit.OctreeNodePosition).GetCube();
      
      if (TargetTypeUtility.ShouldProcessTarget(hitType)) {
        // Distance is measured to the hit cube's world position, not to the collider, so a
        // player's colliders can give different distances.
        Vector3 rayHitWorldPosition = BallisticIL2CPPSupport.CalculateInstanceRaycastWorldPosition(_sHit.OctreeNodePosition, aDependencies.RigidbodyLookup.GetRigidBody(hitType, hitID), hitType);
        currentTarget.Distance = (rayHitWorldPosition - aOptions.Origin).magnitude;
        
        if (hitType == TargetType.TeamBase) {
          // For team bases and fusion towers, a later hit on the same id overwrites the earlier
          // one whatever its distance.
          aResults.TeamBaseTargets[hitID] = currentTarget;
        } else if (hitType == TargetType.FusionTower) {
          aResults.FusionTowerTargets[hitID] =  currentTarget;
        } else if (hitType == TargetType.Player) {
          // Only the closest hit per player id is kept. Example: hits at 8 then 5 keep 5, and a
          // later 6 does not replace it.
          if (!aResults.PlayerTargets.ContainsKey(hitID)) {
            aResults.PlayerTargets[hitID] =  currentTarget;
          } else if (currentTarget.Distance < aResults.PlayerTargets[hitID].Distance) {
            aResults.PlayerTargets[hitID] =  currentTarget;
          }
        }
      }
    }
  }
  
  public sealed class SearchInputs {
    public TargetLocator TargetIndex;
    public CoreLocator RigidbodyLookup;
    public ExplosionDataProvider BalanceLookup;
  }
  
  public sealed class SearchQuery {
    public Vector3 Origin;
    public float Radius;
  }
  
  public sealed class TargetEntry {
    public Cube Target;
    public float Distance;
  }
  
  public sealed class SearchResults {
    /// <summary>
    /// These defaults are replaced whenever FindTargets runs.
    /// </summary>
    public Dictionary<int, TargetEntry> PlayerTargets = new Dictionary<int, TargetEntry>();
    public Dictionary<int, TargetEntry> TeamBaseTargets = new Dictionary<int, TargetEntry>();
    public Dictionary<int, TargetEntry> FusionTowerTargets = new Dictionary<int, TargetEntry>();
  }
}
