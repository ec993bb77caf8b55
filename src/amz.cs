using System;

/// <summary>
/// Reports a robot's new ranking with its bay.
/// </summary>
internal sealed class amz
{
	Action<float, uint> rankingChanged = delegate { };

	public void __n66014b98bb43d8d8dec002de(Action<float, uint> listener)
	{
		rankingChanged += listener;
	}

	public void __n9745298c188751d76bb5087e(Action<float, uint> listener)
	{
		rankingChanged -= listener;
	}
}
