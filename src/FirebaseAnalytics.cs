using UnityEngine;

public class FirebaseAnalytics : MonoBehaviour {
	static FirebaseAnalytics _instance;

	/// <summary>
	/// Creates one shared instance, on its own GameObject, on the first call and returns it
	/// afterwards.
	/// </summary>
	public static FirebaseAnalytics Instance(){

		if (_instance == null){
			_instance = new GameObject ("FirebaseAnalytics").AddComponent<FirebaseAnalytics> ();

		}
		return _instance;
	}

	public void InitializeFirebaseAnalytics(){

		// Hands the plugin the current Android activity; other platforms skip initialization.
		if (Application.platform == RuntimePlatform.Android) {

			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			LanletraPlugin.pluginObject.Call ("InitializeFirebaseAnalytics",jo);
		}
	}

	public void logEventFA(AndroidJavaObject parameter){

		LanletraPlugin.pluginObject.Call ("logEvent",parameter);
	}
}
