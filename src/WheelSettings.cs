/// <summary>
/// The wheels' tuning shared by every wheel, set by WheelManagerData.
/// </summary>
internal static class WheelSettings
{
	public static InterpollationCurve torqueCurveType;

	public static InterpollationCurve accelerationCurveType;

	public static float differentialScalerMinSpeed;

	public static float differentialScalerMaxSpeed;

	public static float maxSteeringReduction;

	public static float suspensionHeightReduction;

	public static float steeringSpeed;

	public static float maxSteeringAngle;
}
