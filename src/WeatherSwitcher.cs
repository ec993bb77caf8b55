/*
 * Turns a particle system's emission on while the injected WeatherManager reports snow, and off
 * for any other weather. It subscribes in Start and unsubscribes in OnDestroy, so WeatherService
 * must be injected before Start.
 */
using Svelto.IoC;
using UnityEngine;

public class WeatherSwitcher : MonoBehaviour
{
	public ParticleSystem particleSystem;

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
		WeatherService.AddWeatherChangedListener(OnWeatherChanged);
	}

	/// <summary>
	/// Passes the same handler that Start passed to AddWeatherChangedListener.
	/// </summary>
	private void OnDestroy()
	{
		WeatherService.RemoveWeatherChangedListener(OnWeatherChanged);
	}

	private void OnWeatherChanged(WeatherType wt)
	{
		// With no particle system assigned, weather changes are ignored.
		if (particleSystem != null)
		{
			if (wt == WeatherType.snow)
			{
				particleSystem.enableEmission = true;
			}
			else
			{
				particleSystem.enableEmission = false;
			}
		}
	}
}
