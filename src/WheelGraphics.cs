/*
 * Drives a wheel's visual parts from its WheelCollider each physics step. Start caches the
 * collider, parent rigidbody and scaled radius, and attaches look-at and stretch components to the
 * suspension arms. FixedUpdate raycasts for the ground to place the wheel vertically, copies the
 * steer angle, and spins the wheel mesh. For remote or kinematic vehicles, rpm comes from how far
 * the parent rigidbody moved; otherwise it comes from the collider.
 */
using UnityEngine;

public sealed class WheelGraphics : MonoBehaviour, IDisableOffScreen, IRemoteMultiplayer
{
	public Transform wheelToRotate;

	public Transform wheelVerticlePosition;

	public Transform lowerSuspensionArmLook;

	public Transform lowerSuspensionStretchTarget;

	public Transform upperSuspensionArmLook;

	public Transform upperSuspensionArmWheelSide;

	public Transform steeringNode;

	public Transform baseRotation;

	public Vector3 rotateAxis = -Vector3.forward;

	public Vector3 suspensionMovementDirection = Vector3.up;

	private Transform cachedTransform;

	private WheelCollider wheelCollider;

	private Rigidbody parentRigidbody;

	private Transform colliderTransform;

	private float hitDistance;

	private float verticalOffset;

	private int raycastMask;

	private float wheelRadius;

	private float inverseCircumference = 1f;

	private float rayLength;

	private float currentRpm;

	private RaycastHit raycastHit;

	private Vector3 lastPosition;

	private float movement;

	private bool remotePlayer;

	public float rpm
	{
		get
		{
			return this.currentRpm;
		}
	}

	private bool IsRemotePlayer()
	{
		return this.remotePlayer;
	}

	public bool isRemotePlayer
	{
		set
		{
			this.remotePlayer = value;
		}
	}

	private void Start()
	{
		this.cachedTransform = base.GetComponent<Transform>();
		this.wheelCollider = base.GetComponentInChildren<WheelCollider>();
		this.colliderTransform = this.wheelCollider.transform;
		// Start needs a parent transform and a WheelCollider among the children.
		this.parentRigidbody = base.transform.parent.rigidbody;
		this.raycastMask = (1 << PhysicsLayers.dvw) | (1 << PhysicsLayers.dvu);
		if (this.wheelVerticlePosition != null)
		{
			// The wheel mesh's resting offset from the collider along this object's up axis,
			// reused each step when placing the wheel.
			this.verticalOffset = Vector3.Dot(this.wheelVerticlePosition.position - this.colliderTransform.position, this.cachedTransform.up);
		}
		SuspensionLookAt suspensionLookAt = null;
		if (this.upperSuspensionArmWheelSide != null && this.upperSuspensionArmLook != null)
		{
			suspensionLookAt = this.upperSuspensionArmWheelSide.gameObject.AddComponent<SuspensionLookAt>();
			suspensionLookAt.InitialiseLook(this.upperSuspensionArmLook, this.baseRotation, false);
		}
		if (this.upperSuspensionArmLook != null && this.wheelVerticlePosition != null)
		{
			suspensionLookAt = this.upperSuspensionArmLook.gameObject.AddComponent<SuspensionLookAt>();
			suspensionLookAt.InitialiseLook(this.wheelVerticlePosition, this.baseRotation, false);
		}
		if (this.lowerSuspensionArmLook != null)
		{
			if (this.wheelVerticlePosition != null)
			{
				suspensionLookAt = this.lowerSuspensionArmLook.gameObject.AddComponent<SuspensionLookAt>();
				suspensionLookAt.InitialiseLook(this.wheelVerticlePosition, this.baseRotation, true);
			}
			SuspensionStretch suspensionStretch = this.lowerSuspensionArmLook.gameObject.AddComponent<SuspensionStretch>();
			suspensionStretch.InitialiseStretch(this.lowerSuspensionStretchTarget);
		}
		// The x scale alone scales both radius and suspension distance.
		float scale = this.colliderTransform.lossyScale.x;
		float suspensionDistance = this.wheelCollider.suspensionDistance * scale;
		this.wheelRadius = this.wheelCollider.radius * scale;
		this.rayLength = this.wheelRadius + suspensionDistance;
		if (this.wheelRadius > 0f)
		{
			// For example, radius 0.5 gives a circumference of about 3.14 and an inverse of about
			// 0.318; a radius of zero leaves the value at 1.
			this.inverseCircumference = 1f / (6.28318548f * this.wheelRadius);
		}
	}

	private void FixedUpdate()
	{
		if (this.wheelCollider != null)
		{
			if (this.parentRigidbody != null)
			{
				// The collider's rpm is not used here, so movement must be tracked from position
				// change.
				if (this.IsRemotePlayer() || this.parentRigidbody.isKinematic)
				{
					// The distance moved this step; UpdateWheel turns it into rpm.
					this.movement = (this.parentRigidbody.position - this.lastPosition).magnitude;
					this.lastPosition = this.parentRigidbody.position;
				}
				this.UpdateWheel();
			}
		}
	}

	private void UpdateWheel()
	{
		// The ray starts at the collider and runs along this object's -forward axis, as far as
		// radius plus suspension travel.
		if (Physics.Raycast(this.colliderTransform.position, -this.cachedTransform.forward, out this.raycastHit, this.rayLength, this.raycastMask))
		{
			this.hitDistance = this.raycastHit.distance;
		}
		else
		{
			// No hit means the suspension is fully extended.
			this.hitDistance = this.rayLength;
		}
		// For example, radius 0.5, ray length 0.8 and a hit at 0.6 give -0.1; with no hit the
		// offset is 0.5 - 0.8 = -0.3.
		float wheelOffset = this.wheelRadius - Mathf.Clamp(this.hitDistance, 0f, this.rayLength);
		if (this.wheelVerticlePosition)
		{
			this.wheelVerticlePosition.position = this.colliderTransform.position + this.cachedTransform.up * this.verticalOffset + this.cachedTransform.forward * wheelOffset;
		}
		if (this.steeringNode != null)
		{
			this.steeringNode.localRotation = Quaternion.AngleAxis(this.wheelCollider.steerAngle, Vector3.up);
		}
		if (this.wheelToRotate != null)
		{
			if (this.IsRemotePlayer() || this.parentRigidbody.isKinematic)
			{
				// Distance per step over fixedDeltaTime gives speed, times the inverse
				// circumference gives revolutions per second, and times 60 gives rpm: 0.02 m in
				// 0.02 s with radius 0.5 is about 19 rpm.
				this.currentRpm = this.movement * 60f * this.inverseCircumference / Time.fixedDeltaTime;
			}
			else
			{
				this.currentRpm = this.wheelCollider.rpm;
			}
			// rpm times 0.016667 is revolutions per second, times 360 is degrees per second, and
			// times the step is degrees per step; 60 rpm at a 0.02 s step gives 7.2 degrees.
			this.wheelToRotate.Rotate(this.rotateAxis, this.currentRpm * 0.016667f * 360f * Time.fixedDeltaTime, Space.Self);
		}
	}
}
