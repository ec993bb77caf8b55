/*
 * Builds stripped-down cube objects for network and simulation use. Both BuildCube overloads go
 * through the base class's CreateCube. The overridden CreateCubeObject builds the prefab's
 * simulation cube and copies the prefab's CubeInstance onto it. It then removes the listed
 * local-only scripts, colliders and particle systems before parenting the cube under the
 * foundation's cube-factory transform. The list of local-only script names is loaded once in the
 * constructor.
 */
using Svelto.ES;
using UnityEngine;

internal sealed class CubeFactory : CubeFactoryBase, ICubeFactory, INetworkCubeFactory, ISimulationCubeFactory {
  LocalOnlyScriptTypes _fullCubeLocalOnlyScriptTypes;
  
  public CubeFactory() {
    // Loaded once per factory; _RemoveLocalOnlyScripts walks this name list for every cube built.
    _fullCubeLocalOnlyScriptTypes = (LocalOnlyScriptTypes)Resources.Load(StringPool.GetString(-685579556), typeof(LocalOnlyScriptTypes));
  }

  public GameObject BuildCube(CubeTypeID aCubeToBuild, Vector3 aPosition, Quaternion aRotation, TargetType aTargetType) {
    return CreateCube(aCubeToBuild, false, aPosition, aRotation, aTargetType);
  }

  public GameObject BuildCube(CubeTypeID cubeToBuild) {
    // Builds the cube unsnapped, without parent rules, and with a default Byte3 face direction.
    return base.CreateCube(cubeToBuild, false, false, new Byte3());
  }

  protected sealed override GameObject CreateCubeObject(CubeTypeID cubeToBuild, bool isSnapped, bool usesParentRules, Byte3 faceDirection) {
    CubeTypeData cubeData = CubeTypeDatabase.CubeTypeDataOf(cubeToBuild);

    CubeInstance prefabInstance = cubeData.prefab.GetComponent<CubeInstance>();

    GameObject networkInstance = PrefabBuilder.Build(prefabInstance.simulationCube);

    CubeInstance instance = networkInstance.AddComponent<CubeInstance>();

    instance.Init(prefabInstance);

    // The object and all its children are searched. Object.Destroy is deferred to the end of the
    // frame, so the removed components still exist when this method returns.
    _RemoveLocalOnlyScripts(networkInstance);
    _RemoveAllComponents<Collider>(networkInstance);
    _RemoveAllComponents<ParticleSystem>(networkInstance);

    networkInstance.transform.parent = Foundation.GetInstance().GetCubeFactoryTransform();

    return networkInstance;
  }

  void _RemoveLocalOnlyScripts(GameObject a_cube) {
    foreach(string localOnlyCubeScript in _fullCubeLocalOnlyScriptTypes.localOnlyCubeScripts) {
      foreach(MonoBehaviour script in a_cube.GetComponentsInChildren<MonoBehaviour>()) {
        // Matches on the short type name only, so same-named classes in different namespaces are
        // all removed.
        if(script.GetType().Name == localOnlyCubeScript) {
          Object.Destroy(script);
        }
      }
    }
  }

  void _RemoveAllComponents<T>(GameObject a_cube) where T : Component {
    T[] components = a_cube.GetComponentsInChildren<T>();
    for(int i = 0; i < components.Length; i++) {
      Object.Destroy(components[i]);
    }
  }
}
