using UnityEngine;

/// <summary>
/// The C# side of the ad plug-in: Awake sets the shared Instance and, on Android, creates
/// pluginObject for the Java plug-in, which each ad call then reaches.
/// </summary>
public class LanletraPlugin : MonoBehaviour {

	public static LanletraPlugin Instance;
	public static AndroidJavaObject pluginObject;

	void Awake () {
		Instance = this;
		if (Application.platform == RuntimePlatform.Android) {
			pluginObject = new AndroidJavaObject ("com.lanletra.plugin.LanletraPlugin");
		}
	}

	public void ShowAdMobBanner () {
		if (Application.platform == RuntimePlatform.Android && pluginObject != null) {
			pluginObject.Call ("ShowAdMobBanner");
		}
	}

	public void HideAdMobBanner () {
		if (Application.platform == RuntimePlatform.Android && pluginObject != null) {
			pluginObject.Call ("HideAdMobBanner");
		}
	}

	public void ShowAdMobInterstitial () {
		if (Application.platform == RuntimePlatform.Android && pluginObject != null) {
			pluginObject.Call ("ShowAdMobInterstitial");
		}
	}

	public void ShowRewardedVideo () {
		if (Application.platform == RuntimePlatform.Android && pluginObject != null) {
			pluginObject.Call ("ShowRewardedVideo");
		}
	}

	public bool isRewardedVideoAvailable () {
		return Application.platform == RuntimePlatform.Android && pluginObject != null && pluginObject.Call<bool> ("isRewardedVideoAvailable");
	}

	public void ShowNativeAd () {
		NativeAds.Instance ().ShowNativeAd ();
	}

	public void HideNativeAd () {
		NativeAds.Instance ().HideNativeAd ();
	}
}
