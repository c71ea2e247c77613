using UnityEngine;
using Soomla.Store;

/**
* This class handles purchase events from the Soomla store.
*/
	public class EventsHandler : MonoBehaviour {
		/// <summary>
		/// Static, so the store is initialized and purchases restored once per app run, even if
		/// this scene loads again.
		/// </summary>
		public static bool shouldInitialize = true;

		// Use this for initialization
		void Start () {
			StoreEvents.OnItemPurchased += onItemPurchased;

			if(shouldInitialize) {
				shouldInitialize = false;
				SoomlaStore.Initialize(new MyStore());
				SoomlaStore.RestoreTransactions ();
			}


		}

		// Leaves the static event with its scene, so handlers do not pile up when the scene loads again.
		void OnDestroy () {
			StoreEvents.OnItemPurchased -= onItemPurchased;
		}

		public void Buy(){

			SoomlaStore.BuyMarketItem("remove_ads","payload");

		}
		public void Buy1(){

			SoomlaStore.RestoreTransactions ();

		}
		

		/// <summary>
		/// Runs for every purchased item; the item id is not checked.
		/// </summary>
		private void onItemPurchased(PurchasableVirtualItem pvi, string payload) {

			
				LanletraPlugin.Instance.HideNativeAd ();
			
		}									
	}
