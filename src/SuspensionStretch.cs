using UnityEngine;

/// <summary>
/// Stretches a suspension arm along its forward axis so it keeps reaching its target.
/// </summary>
internal sealed class SuspensionStretch : MonoBehaviour
{
	private Transform stretchTarget;

	private float restLength;

	private Vector3 restScale;

	public void InitialiseStretch(Transform target)
	{
		this.stretchTarget = target;
		this.restLength = (target.position - base.transform.position).magnitude;
		this.restScale = base.transform.localScale;
	}

	private void LateUpdate()
	{
		if (this.restLength > 0f)
		{
			Vector3 scale = this.restScale;
			scale.z *= (this.stretchTarget.position - base.transform.position).magnitude / this.restLength;
			base.transform.localScale = scale;
		}
	}
}
