/*
 * Requests shop data as soon as dependencies are injected and keeps the answer for GetShopData.
 */
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed class ShopDataLoader : CollectorBase {
  ShopData _shopData;

  [Inject]
  internal IServiceRequestFactory RequestFactory { private get; set; }

  public void OnDependenciesInjected() {
    _LoadShopData();
  }

  internal ShopData GetShopData() {
    return _shopData;
  }

  void _LoadShopData() {
    ILoadShopDataRequest request = RequestFactory.Create<ILoadShopDataRequest>();
    // GetShopData returns null until this callback has stored the data.
    request.SetAnswer(new ServiceAnswer<ShopData>(aData => _shopData = aData));
    ((IServiceRequest)request).Execute();
  }
}
