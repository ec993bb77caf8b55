/// <summary>
/// The class of a robot, by its main weapon and movement.
/// </summary>
public enum RobotClass
{
	None
}
