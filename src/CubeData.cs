/// <summary>
/// A cube type's rules.
/// </summary>
public class CubeData
{
	public bool canRotate;
}
