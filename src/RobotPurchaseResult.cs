/// <summary>
/// The server's answer to buying a robot.
/// </summary>
internal sealed class RobotPurchaseResult
{
}
