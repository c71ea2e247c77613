/*
 * Holds a single native ad and mirrors its content into a Unity canvas, while the platform side is
 * driven through calls on LanletraPlugin.pluginObject. SetCanvasObject must run first, because it
 * finds the child text and image components that later methods write to. When the plugin reports a
 * loaded ad through one of the onPopulate callbacks, LoadAdContent pulls the texts, the rating and
 * the images, then the matching static event is raised. ShowNativeAd and HideNativeAd record
 * whether the ad should be shown, and the canvas follows that only once content has loaded.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


	public class NativeAds {
		public Transform canvasObject;
		private byte[] logoImageByteData;
		private byte[] backgroundImageByteData;
		public RawImage backgroundImage;
		public RawImage logoImage;
		public Text headlineText;
		public Text bodyText;
		public Text priceText;
		public Text storeText;
		public Text actionButtonText;
		public Image starRatingFilledImageObject;
		/// <summary>
		/// Whether the ad should be visible. It is kept even before content arrives, so
		/// LoadAdContent can apply it.
		/// </summary>
		private bool isShowAds;
		/// <summary>
		/// Becomes true after the first LoadAdContent and stays true; until then, Show and Hide
		/// leave the canvas as it is.
		/// </summary>
		private bool isAdLoaded;
		// One texture each for the background and the logo, made on the first load and loaded again
		// on each refresh, so refreshes make no new textures.
		private Texture2D backgroundTexture;
		private Texture2D logoTexture;

		private static NativeAds _instance ;

		public static event Action onPopulateAppInstallAdLoadedEvent;
		public static event Action onPopulateContentAdLoadedEvent;

		void OnEnable(){
		
		}

		void OnDisable(){
		}

		/// <summary>
		/// Lazy singleton: created on the first call and not tied to any GameObject.
		/// </summary>
		public static NativeAds Instance(){
				
				if(_instance == null){
						_instance = new NativeAds();
				}
				return _instance;
		}
		
		public static bool hasInstance(){	
				
				return _instance != null;
		}
		
		public void SetCanvasObject(GameObject _canvasObject){
				canvasObject = _canvasObject.transform;
		
				// Children are found by their exact names, so the canvas must contain each of
				// these names.
				backgroundImage = canvasObject.FindChild("BackgroundImage").GetComponent<RawImage>();
				logoImage = canvasObject.FindChild("ImageLogo").GetComponent<RawImage>();
				// The button label is taken from the install button's first child.
				actionButtonText = canvasObject.FindChild("NativeAdsInstallButton").GetChild(0).GetComponent <Text>();
				bodyText = canvasObject.FindChild("BodyText").GetComponent <Text>();
				headlineText = canvasObject.FindChild("HeadlineText").GetComponent <Text>();
				priceText = canvasObject.FindChild("PriceText").GetComponent <Text>();
				storeText = canvasObject.FindChild("StoreText").GetComponent <Text>();

				starRatingFilledImageObject = canvasObject.FindChild("StarRatingFilledObject").GetComponent <Image>();

		}

		public NativeAds InitializeFirebaseNativeAds(string adUnitId, string appID, string x, string y, string gravity){
				if(Application.platform == RuntimePlatform.Android){
						LanletraPlugin.pluginObject.Call("InitializeFirebaseNativeAds",adUnitId,appID, x, y, gravity);
				}
				// Returns the shared instance on every platform, even though only Android makes
				// the plugin call.
				return Instance ();
		}

		public void ShowNativeAd(){
				isShowAds = true;
				if (isAdLoaded) canvasObject.gameObject.SetActive (true);
				// The null check lets Show run before the plugin object exists; the canvas is
				// still updated in that case.
				if (Application.platform == RuntimePlatform.Android && LanletraPlugin.pluginObject != null) {
						LanletraPlugin.pluginObject.Call ("ShowNativeAd");
				}
		}

		public void HideNativeAd(){
				isShowAds = false;
				if (isAdLoaded) canvasObject.gameObject.SetActive (false);
				if (Application.platform == RuntimePlatform.Android && LanletraPlugin.pluginObject != null) {
						LanletraPlugin.pluginObject.Call ("HideNativeAd");
				}
		}

		public void LoadAdContent(){	
		
				bodyText.text = LanletraPlugin.pluginObject.Call<String> ("getBodyText");
				headlineText.text = LanletraPlugin.pluginObject.Call<String> ("getHeadLineText");
				actionButtonText.text = LanletraPlugin.pluginObject.Call<String> ("getActionButtonText");
				priceText.text = LanletraPlugin.pluginObject.Call<String> ("getPriceText");
				storeText.text = LanletraPlugin.pluginObject.Call<String> ("getStoreText");
				Debug.Log ("Start Value = "+LanletraPlugin.pluginObject.Call<float> ("getStarRating"));
				// Scales the rating to the filled image's 0 to 1 range, so a rating of 4 gives a
				// fillAmount of 0.8.
				starRatingFilledImageObject.fillAmount = LanletraPlugin.pluginObject.Call<float> ("getStarRating") / 5;

				backgroundImageByteData = LanletraPlugin.pluginObject.Call<byte[]> ("getBackgroundImageByteData");
				logoImageByteData = LanletraPlugin.pluginObject.Call<byte[]> ("getImageByteData");
				
				if(backgroundTexture == null) backgroundTexture = new Texture2D(32, 32);
				Texture2D texture = backgroundTexture;

				// Null or empty data leaves the previous image in place. LoadImage resizes the
				// texture to the decoded image, so the 32 by 32 starting size does not matter.
				if(backgroundImageByteData != null && backgroundImageByteData.Length > 0){
						texture.LoadImage(backgroundImageByteData);
						backgroundImage.texture = texture;
						// The background is sized to its image's pixel size, while the logo keeps
						// its layout size.
						backgroundImage.SetNativeSize();
				}
				if(logoImageByteData != null && logoImageByteData.Length > 0){
						// A texture of its own, so loading the logo does not overwrite the background's
						// texture.
						if(logoTexture == null) logoTexture = new Texture2D(32, 32);
						texture = logoTexture;
						texture.LoadImage(logoImageByteData);
						logoImage.texture = texture;
				}
		
				// The canvas is shown only while ShowNativeAd is in force; once the content is
				// loaded, ShowNativeAd and HideNativeAd show or hide it themselves.
				canvasObject.gameObject.SetActive(isShowAds);
				isAdLoaded = true;
		}

		public void createNativeAdInstallButton(float posx, float posy){
				// Both Android and iPhone builds make the call through the plugin object.
				if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
						LanletraPlugin.pluginObject.Call("createNativeAdInstallButton", posx,posy);
				}
		}
		public void setNativeAdInstallButtonPosition(float posx, float posy){
				if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
						LanletraPlugin.pluginObject.Call("setNativeAdInstallButtonPosition", posx,posy);
				}
		}

		public void ActionButtonOnClick(){
				LanletraPlugin.pluginObject.Call ("NativeAdsActionButtonOnClick");
		}
		
		public void RefreshAd()
		{
				LanletraPlugin.pluginObject.Call ("RefreshNativeAd");
		}
	
		/// <summary>
		/// Called from the plugin side. Content is loaded into the canvas before subscribers are
		/// notified, so their handlers see the new texts.
		/// </summary>
		public void onPopulateAppInstallAdLoaded(){

				LoadAdContent ();
				if (onPopulateAppInstallAdLoadedEvent != null){
						onPopulateAppInstallAdLoadedEvent();
				}
		}

		public void onPopulateContentAdLoaded(){

				LoadAdContent ();
				if (onPopulateContentAdLoadedEvent != null){
						onPopulateContentAdLoadedEvent();
				}
		}
}
