/*
 * Shows the objective screen for the stored level. Start shows an interstitial, mutes the audio
 * sources it finds when the sound flag is 1, and fills objectivetext from the "Level" number.
 * Okbutton then hides the native ad and loads scene 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objective_Manager : MonoBehaviour
{

		public Text objectivetext;
		public AudioClip buttonsound;
		public Image loadingimage;

		AudioSource[] audioSources;

		// Use this for initialization
		void Start ()
		{
				LanletraPlugin.Instance.ShowAdMobInterstitial ();
				// Only audio sources on objects active at Start are found, so sources enabled
				// later are not muted.
				audioSources = FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
				if (PlayerPrefs.GetInt ("sound") == 1) {

						soundoff1 ();

				}

				// Levels 1, 4 and 7 name the trail bike; levels 2, 5, 6 and 9 name the sports
				// bike, which Level_Manager picks from its heavy bikes; levels 3, 8 and 10 name
				// the car. Any other level leaves the text as it was set in the scene.
				if (PlayerPrefs.GetInt ("Level") == 1) {
						
						objectivetext.text = "Ride Trail bike,Collect maximum coins and reach the finish line";
						
				} else if (PlayerPrefs.GetInt ("Level") == 2) {
						
						objectivetext.text = "Ride Sports bike,Collect maximum coins and reach the finish line";
						
				} else if (PlayerPrefs.GetInt ("Level") == 3) {
						
						objectivetext.text = "Drive Sports car,Collect maximum coins and reach the finish line";
						
				} else if (PlayerPrefs.GetInt ("Level") == 4) {
						
						objectivetext.text = "Ride Trail bike,Collect maximum coins and reach the finish line";
						
				} else if (PlayerPrefs.GetInt ("Level") == 5) {
						
						objectivetext.text = "Ride Sports bike,Collect maximum coins and reach the finish line";
						
				} else if (PlayerPrefs.GetInt ("Level") == 6) {
						
						objectivetext.text = "Ride Sports bike,Collect maximum coins and reach the finish line";
						
				} else if (PlayerPrefs.GetInt ("Level") == 7) {
						
						objectivetext.text = "Ride Trail bike,Collect maximum coins and reach the finish line";
						
				} else if (PlayerPrefs.GetInt ("Level") == 8) {
						
						objectivetext.text = "Drive Sports car,Collect maximum coins and reach the finish line";
						
				} else if (PlayerPrefs.GetInt ("Level") == 9) {
						
						objectivetext.text = "Ride Sports bike,Collect maximum coins and reach the finish line";
						
				} else if (PlayerPrefs.GetInt ("Level") == 10) {
						
						objectivetext.text = "Drive Sports car,Collect maximum coins and reach the finish line";
						
				} 
		}

		public void soundoff1 ()
		{
				foreach (AudioSource audios in audioSources) {
						
						audios.mute = true;
						
				}
		}

		// Update is called once per frame
		void Update ()
		{
				
		}

		public void Okbutton ()
		{
				LanletraPlugin.Instance.HideNativeAd ();
				Camera.main.GetComponent<AudioSource> ().PlayOneShot (buttonsound);
				// Shows the loading image while scene 3 loads.
				this.loadingimage.enabled=true;
				UnityEngine.SceneManagement.SceneManager.LoadScene (3);
		}
}
