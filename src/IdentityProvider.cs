/// <summary>
/// The signed-in user, named by the setting -username.
/// </summary>
internal sealed class IdentityProvider
{
	static readonly IdentityProvider _instance = new IdentityProvider();

	public static IdentityProvider GetInstance()
	{
		return _instance;
	}

	public string GetUserName()
	{
		return Config.GetValue("username") ?? string.Empty;
	}
}
