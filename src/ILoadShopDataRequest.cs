using Svelto.ServiceLayer;

/// <summary>
/// Loads the shop's data.
/// </summary>
internal interface ILoadShopDataRequest : IAnswerOnComplete<ShopData>
{
}
