/// <summary>
/// The robot shop's featured robots, shown in the shop's robot details panel.
/// </summary>
internal sealed class FeaturedRobotController
{
	Mothership.RobotShopModelView modelView;

	public void SetModelView(Mothership.RobotShopModelView view)
	{
		modelView = view;
	}
}
