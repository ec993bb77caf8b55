/// <summary>
/// Hands out the game's hidden strings by id. Here a string is the id's decimal text: stable and
/// distinct, and nothing is decoded.
/// </summary>
public static class StringPool
{
	public static string GetString(int id)
	{
		return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
