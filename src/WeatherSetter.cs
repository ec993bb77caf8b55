/*
 * On Start, sends the weather type chosen in the inspector to the injected WeatherManager, so
 * WeatherService must be set before Start.
 */
using Svelto.IoC;
using UnityEngine;

public class WeatherSetter : MonoBehaviour
{
	public WeatherType weatherType;

	private WeatherManager weatherService;

	[Inject]
	internal WeatherManager WeatherService
	{
		private get
		{
			return weatherService;
		}
		set
		{
			weatherService = value;
		}
	}

	private void Start()
	{
		WeatherService.SetWeather(weatherType);
	}
}
