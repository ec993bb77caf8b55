/// <summary>
/// One shared instance of T, made the first time it is asked for.
/// </summary>
internal static class Singleton<T> where T : new()
{
	static T _instance;

	public static T GetInstance()
	{
		if (_instance == null)
			_instance = new T();
		return _instance;
	}
}
