/// <summary>
/// The kinds of weather a scene can have.
/// </summary>
public enum WeatherType
{
	clear,
	snow
}
