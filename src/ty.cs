/// <summary>
/// The robot shop's featured robots, shown in the shop's robot details panel.
/// </summary>
internal sealed class ty
{
	Mothership.RobotShopModelView modelView;

	public void jul(Mothership.RobotShopModelView view)
	{
		modelView = view;
	}
}
