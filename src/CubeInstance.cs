using UnityEngine;

/// <summary>
/// The behaviour on a built cube's object.
/// </summary>
internal class CubeInstance : MonoBehaviour
{
	internal Cube cube;
	public GameObject simulationCube;

	public Cube GetCube()
	{
		return cube;
	}

	public void Init(CubeInstance prefabInstance)
	{
		simulationCube = prefabInstance.simulationCube;
	}
}
