using System.Collections.Generic;

/// <summary>
/// The shop's data as loaded: the price of each cube on sale, by cube id.
/// </summary>
internal sealed class ShopData
{
	public readonly Dictionary<uint, uint> prices = new Dictionary<uint, uint>();
}
