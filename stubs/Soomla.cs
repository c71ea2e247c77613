// Stand-in for the Soomla store (billing), with no market behind it: every product is unpaid, so a
// purchase goes through and a restore gives an item back only for a product id that a test's own
// call has put in paid. It records what it was asked in calls.
using System;
using System.Collections.Generic;

namespace Soomla.Store {
	public class PurchasableVirtualItem {
		public string Name, ItemId;

		public PurchasableVirtualItem (string name, string itemId) { Name = name; ItemId = itemId; }
	}

	public interface IStoreAssets {
		PurchasableVirtualItem[] GetGoods ();
	}

	public static class StoreEvents {
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
	}

	public static class SoomlaStore {
		public static IStoreAssets assets;
		public static List<string> calls = new List<string> ();
		public static HashSet<string> paid = new HashSet<string> ();

		public static void Initialize (IStoreAssets storeAssets) {
			calls.Add ("Initialize");
			assets = storeAssets;
		}

		public static void BuyMarketItem (string productId, string payload) {
			calls.Add ("BuyMarketItem " + productId);
			foreach (PurchasableVirtualItem item in assets.GetGoods ()) {
				if (item.ItemId == productId && paid.Contains (productId)) StoreEvents.OnItemPurchased (item, payload);
			}
		}

		public static void RestoreTransactions () {
			calls.Add ("RestoreTransactions");
			foreach (PurchasableVirtualItem item in assets.GetGoods ()) {
				if (paid.Contains (item.ItemId)) StoreEvents.OnItemPurchased (item, "");
			}
		}
	}
}
