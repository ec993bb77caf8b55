/// <summary>
/// A robot the shop offers, rents out or has rented to the player.
/// </summary>
internal class RobotShopRobotData
{
	protected string name;
	protected string thumbnailKey;

	public string gwf()
	{
		return name;
	}

	public string gwj()
	{
		return thumbnailKey;
	}
}
