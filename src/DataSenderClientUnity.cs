using UnityEngine;

/// <summary>
/// Sends the local machine's data to the server through its network view, once a machine has
/// spawned.
/// </summary>
internal sealed class DataSenderClientUnity : MonoBehaviour
{
	internal int machineId = -1;

	private void Awake()
	{
		gameObject.AddComponent<NetworkView>();
	}

	public void SetMachine(int machineId)
	{
		this.machineId = machineId;
	}
}
