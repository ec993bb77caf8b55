/*
 * Loads the player's item list once its dependencies are injected. It fetches the loaded-item list
 * from the injected source, registers for an ItemQuery result, and processes the items when they
 * arrive.
 */
using Svelto.IoC;

internal sealed partial class ItemLoaderComponent : CollectorBase
{
    private LoadedItemList loadedItems;
    private ItemDataSource itemSource;
    private ItemRepository repository;
    public ItemLoaderComponent()
    {
    }
    [Inject]
    public ItemDataSource ItemSource
    {
        private get { return itemSource; }
        set
        {
            itemSource = value;
        }
    }
    [Inject]
    public ItemRepository Repository
    {
        private get { return repository; }
        set
        {
            repository = value;
        }
    }
    public void OnDependenciesInjected()
    {
        // ItemSource must already be set here, because it is read without a check.
        loadedItems = ItemSource.GetPlayer();
        RequestItems();
    }
    private void RequestItems()
    {
        loadedItems.RegisterListener<ItemQuery, PlayerEntry[]>(OnItemsLoaded);
    }
    private void OnItemsLoaded(PlayerEntry[] items)
    {
        ProcessLoadedItems();
    }
}
