using System;

/// <summary>
/// Tells its listeners when a cube is bought.
/// </summary>
internal sealed class CubePurchaseService
{
	Action _onPurchased = delegate { };

	public void OnPurchased(Action listener)
	{
		_onPurchased += listener;
	}

	public void RemoveOnPurchased(Action listener)
	{
		_onPurchased -= listener;
	}
}
