using Soomla.Store;

/// <summary>
/// The store's goods, handed to SoomlaStore.Initialize by EventsHandler: the one item, remove_ads.
/// </summary>
public class MyStore : IStoreAssets {

	public PurchasableVirtualItem[] GetGoods () {
		return new PurchasableVirtualItem[] { new PurchasableVirtualItem ("Remove Ads", "remove_ads") };
	}
}
