/// <summary>
/// The backend's answer to a promo code: whether it was applied, and its message.
/// </summary>
internal class PromoCodeResult
{
	public bool success;
	public string text;
}
