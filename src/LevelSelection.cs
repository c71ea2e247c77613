/*
 * Drives the level selection screen. Start mutes the audio sources it finds when the stored sound
 * flag is 1, hides lock images up to the stored unlock count and shows an interstitial. level
 * records the chosen level under the PlayerPrefs key "Level", which Level_Manager and
 * Objective_Manager read later.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{

		public GameObject[] lockimages;
		public GameObject selectbutton;
		public AudioClip Buttonsound;
		public Sprite[] pressimg;
		public Image[] levelbutton;

		AudioSource[] audioSources;


		// Use this for initialization
		void Start ()
		{
				audioSources = FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
				if (PlayerPrefs.GetInt ("sound") == 1) {

						soundoff1 ();

				}
				showlock ();

				LanletraPlugin.Instance.ShowAdMobInterstitial ();
				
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

		public void level (int i)
		{
				Camera.main.GetComponent<AudioSource> ().PlayOneShot (Buttonsound);
				// i is 1-based, so level(3) swaps levelbutton[2] to pressimg[2] and stores 3.
				levelbutton [i - 1].sprite = pressimg [i - 1];
				selectbutton.SetActive (true);
				PlayerPrefs.SetInt ("Level", i);
				
				
		}

		public void backbutton ()
		{
				Camera.main.GetComponent<AudioSource> ().PlayOneShot (Buttonsound);
				
				UnityEngine.SceneManagement.SceneManager.LoadScene (0);
		}

		public void SelectButton ()
		{
				
				Camera.main.GetComponent<AudioSource> ().PlayOneShot (Buttonsound);
				UnityEngine.SceneManagement.SceneManager.LoadScene (2);
		}

		public void showlock ()
		{

				// The bound is inclusive. With Unlock at its default of 0, only lockimages[0] is
				// hidden, so the first level is always open; with Unlock at 2, entries 0 to 2 are
				// hidden.
				for (int i=0; i<=PlayerPrefs.GetInt("Unlock"); i++) {
						
						lockimages [i].SetActive (false);
				}
		}
}
