using UnityEngine;

/// <summary>
/// A suspension arm that stretches to reach its target.
/// </summary>
internal sealed class SuspensionStretch : MonoBehaviour
{
	public void InitialiseStretch(Transform target)
	{
	}
}
