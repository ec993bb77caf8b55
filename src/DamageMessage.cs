/// <summary>
/// One entry of the damage done to a target.
/// </summary>
internal class DamageMessage
{
}
