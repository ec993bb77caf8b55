/// <summary>
/// The parameters recorded when the player enters a game, sent in this order.
/// </summary>
internal class EnterGameParams
{
	public string pwl;
	public int pwm;
	public bool pwn;
}
