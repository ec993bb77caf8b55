/// <summary>
/// The shapes of the wheels' torque and acceleration curves.
/// </summary>
public enum InterpollationCurve
{
	InverseSquare,
	FastIncrease
}
