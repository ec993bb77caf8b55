/*
 * Serializable spin settings for a wheel. InitSpinning sets sizeScale to the collider radius over
 * the configured radius, so 0.5 over 1 gives 0.5, and leaves it at 1 when the radius is not
 * positive.
 */
using System;
using UnityEngine;

[Serializable]
public sealed class WheelSpinItem
{
	public Transform spinningTransform;

	public WheelCollider wheel;

	public float radius = 1f;

	public float spinScale = 1f;

	public Vector3 axis = Vector3.right;

	[NonSerialized]
	public float sizeScale = 1f;

	public void InitSpinning()
	{
		if (this.radius > 0f)
		{
			this.sizeScale = this.wheel.radius / this.radius;
		}
	}
}
