using UnityEngine;

/// <summary>
/// A suspension arm that looks at its target.
/// </summary>
internal sealed class SuspensionLookAt : MonoBehaviour
{
	public void InitialiseLook(Transform target, Transform baseRotation, bool invert)
	{
	}
}
