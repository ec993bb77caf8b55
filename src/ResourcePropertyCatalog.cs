/*
 * Keeps one shared catalog, created by the first GetInstance call; every later call returns that
 * same instance.
 */
using Svelto.Factories;

internal sealed class ResourcePropertyCatalog
{
	static ResourcePropertyCatalog _instance;

	public static ResourcePropertyCatalog GetInstance()
	{
		if (_instance == null)
			_instance = new ResourcePropertyCatalog();
		return _instance;
	}

	public void LoadBlockingCache(IGameObjectFactory factory, BuildModePresenter buildModePresenter)
	{
	}
}
