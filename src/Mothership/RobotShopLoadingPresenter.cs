namespace Mothership
{
	/// <summary>
	/// The robot shop's loading indicator: up from the first NotifyLoading until the matching last
	/// NotifyLoadingDone.
	/// </summary>
	internal sealed class RobotShopLoadingPresenter
	{
		uint loadingCount;

		public void NotifyLoading()
		{
			loadingCount++;
		}

		public void NotifyLoadingDone()
		{
			if (loadingCount > 0)
			{
				loadingCount--;
			}
		}
	}
}
