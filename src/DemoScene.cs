/*
 * Wires demo buttons to the ad plugin and to analytics. Each public method is a UI handler that
 * forwards to the plugin held in ozplugin. Start creates and initializes the analytics singleton,
 * so it is ready before any event is logged.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DemoScene : MonoBehaviour {

		public LanletraPlugin ozplugin;

		public Text toastLabel;


		void Start () {
				FirebaseAnalytics.Instance ().InitializeFirebaseAnalytics ();
		}

		void Update() {

		
		}

		public void logEventBtnClick(){
				if (Application.platform == RuntimePlatform.Android) {
						// Builds an Android Bundle with one string entry and passes it to the
						// analytics logger; on other platforms the click logs nothing.
						AndroidJavaObject bundle = new AndroidJavaObject ("android.os.Bundle");
						bundle.Call ("putString", "event_name", "log_event_button");
						FirebaseAnalytics.Instance ().logEventFA (bundle);
				}
		}

		public void showBanner(){
				ozplugin.ShowAdMobBanner ();
		}

		public void hideBanner(){
				ozplugin.HideAdMobBanner ();
		}
			
		public void rewardedVideoButton() {
				if (ozplugin.isRewardedVideoAvailable ()) {
						ozplugin.ShowRewardedVideo ();
				} else {
						toastLabel.text = "Video not available";
						// The coroutine is started by name, so this string must match the
						// coroutine's method name exactly.
						StartCoroutine ("hideToasLabel");
				}

		}

		public void showInterstetial(){
				ozplugin.ShowAdMobInterstitial ();

		}

		public void showNative(){
				ozplugin.ShowNativeAd ();
		}

		public void hideNative(){
				ozplugin.HideNativeAd ();
		}
			
		private IEnumerator hideToasLabel()
		{
				yield return new WaitForSeconds(2);
				// Clears the message two seconds after it was set, so the toast shows only
				// briefly.
				toastLabel.text = string.Empty;
		}

}
