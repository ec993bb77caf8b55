/// <summary>
/// A single static method whose body is empty, so calling it changes nothing.
/// </summary>
internal static class CubeTypeComparisonExtensions
{
	public static void InitCubeTypesCategories()
	{
	}
}
