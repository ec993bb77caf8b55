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

	/// <summary>
	/// Copies inspector values into static WheelSettings. The last instance to wake wins, and code
	/// reading them before this Awake sees earlier values.
	/// </summary>
	private void Awake()
	{
		WheelSettings.tpf = this.torqueCurveType;
		WheelSettings.tpg = this.accelerationCurveType;
		WheelSettings.tph = this.differentialScalerMinSpeed;
		WheelSettings.tpi = this.differentialScalerMaxSpeed;
		WheelSettings.tpj = this.maxSteeringReduction;
		WheelSettings.tpk = this.suspensionHeightReduction;
		WheelSettings.tpl = this.steeringSpeed;
		WheelSettings.tpm = this.maxSteeringAngle;
	}
}
