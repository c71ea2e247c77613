using System;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	/// <summary>
	/// xUnit creates a new instance for each test, so every test gets Android, an empty scene with
	/// loadedIndex 0, sound 0 and a new plug-in object with no recorded calls. PlayerPrefs keys
	/// such as Level and Unlock carry over, so a test that depends on one sets it.
	/// </summary>
	public JobTests () {
		Application.platform = RuntimePlatform.Android;
		SceneManager.LoadScene (0);
		PlayerPrefs.SetInt ("sound", 0);
		Scenes.Plugin ();
	}

	[Fact]
	public void LevelSelectionMutesShowsTheOpenLevelsAndAsksAnInterstitial () {
		// A sound setting of 1 is expected to mute the camera's AudioSource.
		PlayerPrefs.SetInt ("sound", 1);
		LevelSelection selection = Scenes.LevelSelect (2);
		Engine.Step (0);
		Assert.True (Camera.main.GetComponent<AudioSource> ().mute);
		// With 2 saved as the unlock progress, the first three locks are hidden.
		Assert.Equal (new[] { false, false, false, true, true, true, true, true, true, true }, Array.ConvertAll (selection.lockimages, image => image.activeSelf));
		Assert.Equal (new[] { "ShowAdMobInterstitial" }, Asked ());
	}

	[Fact]
	public void PickingALevelPressesAndSavesItAndSelectOrBackLoadsItsScene () {
		LevelSelection selection = Scenes.LevelSelect (9);
		Engine.Step (0);
		AudioSource click = Camera.main.GetComponent<AudioSource> ();
		selection.level (4);
		Assert.Same (selection.Buttonsound, click.clip);
		// Index 3 is level 4, since arrays count from zero.
		Assert.Same (selection.pressimg [3], selection.levelbutton [3].sprite);
		Assert.True (selection.selectbutton.activeSelf);
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
		selection.SelectButton ();
		Assert.Equal (2, SceneManager.loadedIndex);
		// A new level-select scene is needed because SelectButton's scene load cleared the first
		// one.
		Scenes.LevelSelect (9).backbutton ();
		Assert.Equal (0, SceneManager.loadedIndex);
	}

	[Fact]
	public void ObjectiveShowsTheLevelsTextAndOkLoadsTheLevel () {
		PlayerPrefs.SetInt ("sound", 1);
		PlayerPrefs.SetInt ("Level", 8);
		Objective_Manager objective = Scenes.Objective ();
		Engine.Step (0);
		AudioSource click = Camera.main.GetComponent<AudioSource> ();
		Assert.True (click.mute);
		Assert.Equal ("Drive Sports car,Collect maximum coins and reach the finish line", objective.objectivetext.text);
		objective.Okbutton ();
		Assert.Same (objective.buttonsound, click.clip);
		Assert.True (objective.loadingimage.enabled);
		Assert.Equal (new[] { "ShowAdMobInterstitial", "HideNativeAd" }, Asked ());
		Assert.Equal (3, SceneManager.loadedIndex);
	}

	[Fact]
	public void LevelStartCountsDownAndPutsTheLevelsBikeInPlay () {
		// The countdown starts at "3" after Start; each 0.3 s step moves it on, so four steps
		// reach "GO" and the fifth, at 1.5 s, hides the image.
		Level_Manager manager = StartLevel (2);
		string shown = manager.counter.text;
		for (int step = 0; step < 4; step++) {
			Engine.Step (0.3f);
			shown += " " + manager.counter.text;
		}
		Assert.Equal ("3 2 1 0 GO", shown);
		Assert.True (manager.counterimage.activeSelf);
		Engine.Step (0.3f);
		Assert.False (manager.counterimage.activeSelf);
		// Level 2 turns on entry 1 of each coin, arrow and parking group.
		Assert.True (manager.coin [1].activeSelf && manager.arrow [1].activeSelf && manager.parking [1].activeSelf);
		Assert.True (manager.HeavyBike [1].gameObject.activeSelf && manager.bikecam.enabled && manager.Bikecontrollss.activeSelf);
		Assert.False (manager.VCC.enabled);
		Assert.Same (manager.HeavyBike [1], manager.bikecam.target);
		Assert.Same (manager.Heavybikeman [1], manager.bikecam.BikerMan);
	}

	[Fact]
	public void ResetLiftsTheCarAndTurnsItAround () {
		Level_Manager manager = StartLevel (8);
		Transform car = manager.cars [1];
		Assert.True (car.gameObject.activeSelf && manager.VCC.enabled && manager.carscontrollss.activeSelf);
		Assert.Same (car, manager.VCC.target);
		manager.Resetbutton ();
		// Starting from (4, 0, 7), Reset raises y by 1 and turns the car 180 degrees about y.
		Assert.Equal (new Vector3 (4, 1, 7), car.localPosition);
		Assert.Equal (new Vector3 (0, 180, 0), car.localRotation.eulerAngles);
	}

	[Fact]
	public void InsideViewTogglesTheDashboardAndTheCameraTarget () {
		Level_Manager manager = StartLevel (3);
		Transform car = manager.cars [0];
		Assert.Same (car, manager.activevehicle ());
		manager.Innercamera ();
		Assert.True (manager.Dashboardimage.enabled);
		// Child 0 is the Dashboard object that Scenes.Level gave each car.
		Assert.Same (car.GetChild (0), manager.VCC.target);
		manager.Innercamera ();
		Assert.False (manager.Dashboardimage.enabled);
		Assert.Same (car, manager.VCC.target);
	}

	[Fact]
	public void CoinTotalIsTheLevels () {
		// Expected coin totals for levels 1 to 10, read at index level - 1.
		int[] totals = { 9, 15, 14, 11, 20, 12, 11, 21, 21, 16 };
		for (int level = 1; level <= 10; level++) {
			Assert.Equal (totals [level - 1].ToString (), StartLevel (level).GetComponent<Coin_Arrow_ManagerScript> ().totalcointext.text);
		}
	}

	[Fact]
	public void ALevelOutsideOneToTenKeepsTheObjectiveTextAndTheCoinTotal () {
		// Level 11 is outside 1–10. The coin script is put on the objective's object with a preset
		// total of 7, so the test can show that Start changes neither the text nor the total.
		PlayerPrefs.SetInt ("Level", 11);
		Objective_Manager objective = Scenes.Objective ();
		Coin_Arrow_ManagerScript coins = objective.gameObject.AddComponent<Coin_Arrow_ManagerScript> ();
		coins.totalcoins = 7;
		coins.totalcointext = new GameObject ("Coin total").AddComponent<Text> ();
		Engine.Step (0);
		Assert.Equal ("Objective", objective.objectivetext.text);
		Assert.Equal ("7", coins.totalcointext.text);
	}

	[Fact]
	public void RemoveAdsInitializesTheStoreBuysAndRestoresButUnpaidHidesNothing () {
		EventsHandler handler = StartStore ();
		Assert.IsType<MyStore> (SoomlaStore.assets);
		handler.Buy ();
		handler.Buy1 ();
		// Start makes the first two calls; Buy then adds the purchase and Buy1 the second restore.
		// Nothing is paid, so OnItemPurchased never fires and no ad call follows.
		Assert.Equal (new[] { "Initialize", "RestoreTransactions", "BuyMarketItem remove_ads", "RestoreTransactions" }, SoomlaStore.calls);
		Assert.Empty (Asked ());
	}

	[Fact]
	public void StoreIsInitializedOncePerRunAndAPaidRemoveAdsHidesTheNativeAd () {
		EventsHandler handler = StartStore ();
		// A second handler must not initialize again; only StartStore resets the static
		// shouldInitialize.
		new GameObject ("Store again").AddComponent<EventsHandler> ();
		Engine.Step (0);
		Assert.Single (SoomlaStore.calls, "Initialize");
		// Once remove_ads is paid, both restore and buy fire OnItemPurchased, and the handler then
		// hides the native ad.
		SoomlaStore.paid.Add ("remove_ads");
		handler.Buy1 ();
		Assert.Contains ("HideNativeAd", Asked ());
		handler.Buy ();
		Assert.Contains ("HideNativeAd", Asked ());
	}

	[Fact]
	public void DemoButtonsReachThePluginAndAMissingVideoShowsAToastForTwoSeconds () {
		DemoScene demo = StartDemo ();
		PressEveryButton (demo);
		// The last recorded call is logEvent, and its first argument is the Bundle that the demo
		// filled with putString.
		AndroidJavaObject bundle = (AndroidJavaObject)LanletraPlugin.pluginObject.calls [^1].args [0];
		Assert.Equal ("android.os.Bundle", bundle.className);
		Assert.Equal ("putString", bundle.calls [0].method);
		Assert.Equal (new[] { "InitializeFirebaseAnalytics", "ShowAdMobBanner", "HideAdMobBanner", "ShowAdMobInterstitial", "ShowNativeAd", "HideNativeAd", "isRewardedVideoAvailable", "logEvent" }, Asked ());
		Assert.Equal ("Video not available", demo.toastLabel.text);
		// The toast's wait runs for 2 s: after 1.9 s it still shows, and the 0.2 s step passes 2.0
		// s and clears it.
		Engine.Step (1.9f);
		Assert.Equal ("Video not available", demo.toastLabel.text);
		Engine.Step (0.2f);
		Assert.Empty (demo.toastLabel.text);
	}

	[Fact]
	public void LoadedNativeAdFillsTheCanvasShownOnlyWhileTheAdIsShown () {
		NativeAds ads = NativeAds.Instance ();
		GameObject canvas = Canvas (ads);
		// Each answer is what the plug-in's Call<T> returns for that method name.
		Dictionary<string, object> answers = LanletraPlugin.pluginObject.answers;
		foreach (string text in new[] { "BodyText", "HeadLineText", "ActionButtonText", "PriceText", "StoreText" }) {
			answers ["get" + text] = text;
		}
		answers ["getStarRating"] = 4.5f;
		answers ["getBackgroundImageByteData"] = Tga (3, 2);
		answers ["getImageByteData"] = Tga (2, 1);
		string raisedWith = null;
		Action loaded = () => raisedWith = ads.headlineText.text;
		NativeAds.onPopulateAppInstallAdLoadedEvent += loaded;
		ads.ShowNativeAd ();
		ads.onPopulateAppInstallAdLoaded ();
		NativeAds.onPopulateAppInstallAdLoadedEvent -= loaded;
		Assert.True (canvas.activeSelf);
		Assert.Equal ("HeadLineText", raisedWith);
		Assert.Equal (new[] { "BodyText", "ActionButtonText", "PriceText", "StoreText" }, new[] { ads.bodyText.text, ads.actionButtonText.text, ads.priceText.text, ads.storeText.text });
		// A rating of 4.5 fills 0.9 of the star image, which is 4.5 / 5.
		Assert.Equal (0.9f, ads.starRatingFilledImageObject.fillAmount, 4);
		// The background is sized by SetNativeSize to the 3 by 2 image loaded from the TGA bytes.
		Assert.Equal (new Vector2 (3, 2), ads.backgroundImage.sizeDelta);
		Assert.Equal (2, ads.logoImage.texture.width);
		ads.HideNativeAd ();
		Assert.False (canvas.activeSelf);
	}

	[Fact]
	public void NativeAdLoadedWhileHiddenStaysHiddenKeepsOldImagesAndItsCallsReachThePlugin () {
		NativeAds ads = NativeAds.Instance ();
		GameObject canvas = Canvas (ads);
		Texture background = ads.backgroundImage.texture = new Texture2D (5, 5);
		// Empty image bytes leave the old texture in place; getImageByteData has no answer, so
		// Call<T> returns null and the logo stays unset.
		LanletraPlugin.pluginObject.answers ["getBackgroundImageByteData"] = new byte[0];
		bool raised = false;
		Action loaded = () => raised = true;
		NativeAds.onPopulateContentAdLoadedEvent += loaded;
		ads.HideNativeAd ();
		ads.onPopulateContentAdLoaded ();
		NativeAds.onPopulateContentAdLoadedEvent -= loaded;
		Assert.True (raised);
		Assert.False (canvas.activeSelf);
		Assert.Same (background, ads.backgroundImage.texture);
		Assert.Null (ads.logoImage.texture);
		// Clears the calls made while loading, so the next check sees only these four.
		Asked ();
		Assert.Same (ads, ads.InitializeFirebaseNativeAds ("unit", "app", "0", "0", "bottom"));
		ads.createNativeAdInstallButton (1, 2);
		ads.ActionButtonOnClick ();
		ads.RefreshAd ();
		Assert.Equal (new[] { "InitializeFirebaseNativeAds", "createNativeAdInstallButton", "NativeAdsActionButtonOnClick", "RefreshNativeAd" }, Asked ());
	}

	[Fact]
	public void AnalyticsHandsThePluginTheActivityAndTheEvent () {
		AndroidJavaObject bundle = new AndroidJavaObject ("android.os.Bundle");
		FirebaseAnalytics.Instance ().InitializeFirebaseAnalytics ();
		FirebaseAnalytics.Instance ().logEventFA (bundle);
		List<(string method, object[] args)> calls = LanletraPlugin.pluginObject.calls;
		// The first argument comes from GetStatic, which names the object after the class and the
		// field.
		Assert.Equal ("com.unity3d.player.UnityPlayer.currentActivity", ((AndroidJavaObject)calls [0].args [0]).className);
		Assert.Same (bundle, calls [1].args [0]);
		Assert.Equal (new[] { "InitializeFirebaseAnalytics", "logEvent" }, Asked ());
	}

	[Fact]
	public void PluginShowsTheRewardedVideoItHasWithNoToast () {
		DemoScene demo = StartDemo ();
		LanletraPlugin.pluginObject.answers ["isRewardedVideoAvailable"] = true;
		demo.rewardedVideoButton ();
		Assert.Equal (new[] { "InitializeFirebaseAnalytics", "isRewardedVideoAvailable", "ShowRewardedVideo" }, Asked ());
		// With a video available no toast is set, so the text stays null.
		Assert.Null (demo.toastLabel.text);
	}

	[Fact]
	public void OffAndroidNoAdOrAnalyticsCallReachesThePlugin () {
		// The plug-in object was already made under Android in the constructor, so any call that
		// got through would be recorded; the empty list therefore shows the platform checks in the
		// ad and analytics classes.
		Application.platform = RuntimePlatform.WindowsEditor;
		DemoScene demo = StartDemo ();
		PressEveryButton (demo);
		NativeAds.Instance ().InitializeFirebaseNativeAds ("unit", "app", "0", "0", "bottom");
		NativeAds.Instance ().createNativeAdInstallButton (1, 2);
		Assert.Empty (Asked ());
		Assert.Equal ("Video not available", demo.toastLabel.text);
	}

	static string[] Asked () {
		List<(string method, object[] args)> calls = LanletraPlugin.pluginObject.calls;
		string[] asked = calls.ConvertAll (call => call.method).ToArray ();
		calls.Clear ();
		return asked;
	}

	static Level_Manager StartLevel (int level) {
		// Level is saved before the scene is built so Level_Manager's Start reads the right one.
		PlayerPrefs.SetInt ("Level", level);
		Level_Manager manager = Scenes.Level ();
		Engine.Step (0);
		return manager;
	}

	static EventsHandler StartStore () {
		// The flag and both store lists are static, so each store test resets them to get a fresh
		// Initialize and nothing paid.
		EventsHandler.shouldInitialize = true;
		SoomlaStore.calls.Clear ();
		SoomlaStore.paid.Clear ();
		EventsHandler handler = new GameObject ("Store").AddComponent<EventsHandler> ();
		Engine.Step (0);
		return handler;
	}

	static DemoScene StartDemo () {
		DemoScene demo = new GameObject ("Demo").AddComponent<DemoScene> ();
		demo.ozplugin = LanletraPlugin.Instance;
		demo.toastLabel = new GameObject ("Toast").AddComponent<Text> ();
		Engine.Step (0);
		return demo;
	}

	static void PressEveryButton (DemoScene demo) {
		demo.showBanner ();
		demo.hideBanner ();
		demo.showInterstetial ();
		demo.showNative ();
		demo.hideNative ();
		demo.rewardedVideoButton ();
		demo.logEventBtnClick ();
	}

	// The native ad's canvas, with the children SetCanvasObject looks for, handed to ads.
	static GameObject Canvas (NativeAds ads) {
		// SetCanvasObject looks for direct children by name; only the install button's Label sits
		// one level deeper.
		Transform canvas = new GameObject ("Canvas").transform;
		Child<RawImage> (canvas, "BackgroundImage");
		Child<RawImage> (canvas, "ImageLogo");
		Child<Text> (Child<Image> (canvas, "NativeAdsInstallButton").transform, "Label");
		foreach (string text in new[] { "BodyText", "HeadlineText", "PriceText", "StoreText" }) {
			Child<Text> (canvas, text);
		}
		Child<Image> (canvas, "StarRatingFilledObject");
		ads.SetCanvasObject (canvas.gameObject);
		return canvas.gameObject;
	}

	static T Child<T> (Transform parent, string name) where T : Component, new() {
		GameObject child = new GameObject (name);
		child.transform.SetParent (parent);
		return child.AddComponent<T> ();
	}

	// An uncompressed TGA image of that size, which the texture's decoder reads.
	static byte[] Tga (int width, int height) {
		// 18 header bytes plus 3 zero bytes per pixel. Byte 2 = 2 is an uncompressed true-colour
		// image, bytes 12 and 14 hold the low bytes of width and height (so sizes stay under 256),
		// and byte 16 gives 24 bits per pixel.
		byte[] data = new byte[18 + width * height * 3];
		data [2] = 2;
		data [12] = (byte)width;
		data [14] = (byte)height;
		data [16] = 24;
		return data;
	}
}
