using Svelto.Factories;
using Svelto.ServiceLayer;
using UnityEngine;

/// <summary>
/// The error popup, built through the factory it is given.
/// </summary>
internal static class ErrorWindow
{
	static IGameObjectFactory _factory;

	public static void Init(IGameObjectFactory factory)
	{
		_factory = factory;
	}

	/// <summary>
	/// Reports an error with its title and body.
	/// </summary>
	public static void ShowErrorWindow(GenericErrorData data, bool modal)
	{
		Debug.LogError(data.header + ": " + data.body);
	}

	/// <summary>
	/// Reports a failed request's error, its title and body.
	/// </summary>
	public static void ShowStandardErrorWindow(ServiceBehaviour behaviour)
	{
		Debug.LogError(behaviour.errorTitle + ": " + behaviour.errorBody);
	}
}
