/*
 * Copies the inspector-tuned wheel handling values into the static WheelSettings during Awake, so
 * WheelSettings holds these values once this component has awoken. With several instances in a
 * scene, each Awake overwrites the previous values, and the last to run wins.
 */
using UnityEngine;

public sealed class WheelManagerData : MonoBehaviour
{
	public InterpollationCurve torqueCurveType = InterpollationCurve.InverseSquare;

	public InterpollationCurve accelerationCurveType = InterpollationCurve.FastIncrease;

	public float differentialScalerMinSpeed = -0.1f;

	public float differentialScalerMaxSpeed = 0f;

	public float maxSteeringReduction = 0.600000024f;

	public float suspensionHeightReduction = 2f;

	public float steeringSpeed = 100f;

	public float maxSteeringAngle = 25f;

	private void Awake()
	{
		WheelSettings.torqueCurveType = this.torqueCurveType;
		WheelSettings.accelerationCurveType = this.accelerationCurveType;
		WheelSettings.differentialScalerMinSpeed = this.differentialScalerMinSpeed;
		WheelSettings.differentialScalerMaxSpeed = this.differentialScalerMaxSpeed;
		WheelSettings.maxSteeringReduction = this.maxSteeringReduction;
		WheelSettings.suspensionHeightReduction = this.suspensionHeightReduction;
		WheelSettings.steeringSpeed = this.steeringSpeed;
		WheelSettings.maxSteeringAngle = this.maxSteeringAngle;
	}
}
