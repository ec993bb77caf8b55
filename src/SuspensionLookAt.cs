using UnityEngine;

/// <summary>
/// Keeps a suspension arm pointed at its target. An inverted arm points away from the target.
/// </summary>
internal sealed class SuspensionLookAt : MonoBehaviour
{
	private Transform lookTarget;

	private bool invert;

	public void InitialiseLook(Transform target, Transform baseRotation, bool invert)
	{
		this.lookTarget = target;
		this.invert = invert;
	}

	private void LateUpdate()
	{
		Vector3 direction = this.lookTarget.position - base.transform.position;
		if (this.invert)
		{
			direction = -direction;
		}
		if (direction.sqrMagnitude > 0f)
		{
			base.transform.rotation = Quaternion.LookRotation(direction);
		}
	}
}
