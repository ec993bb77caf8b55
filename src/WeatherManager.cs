using System;

/// <summary>
/// Holds the current weather and tells its listeners, the new one at once, when it changes.
/// </summary>
internal class WeatherManager
{
	private WeatherType currentWeather;

	private Action<WeatherType> onWeatherChanged = delegate { };

	public void SetWeather(WeatherType weatherType)
	{
		currentWeather = weatherType;
		onWeatherChanged(weatherType);
	}

	public void AddWeatherChangedListener(Action<WeatherType> listener)
	{
		onWeatherChanged += listener;
		listener(currentWeather);
	}

	public void RemoveWeatherChangedListener(Action<WeatherType> listener)
	{
		onWeatherChanged -= listener;
	}
}
