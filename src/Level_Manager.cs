/*
 * Sets up a driving level from the stored "Level" number. Start activates that level's coin, arrow
 * and parking objects, picks one bike or car, points the matching camera at it and enables its
 * control panel, while a coroutine counts down on screen. Bike levels feed BikeCamera. Car levels
 * feed the vehicle camera and keep two targets, the car body and its first child; Innercamera
 * switches between them, and Resetbutton and activevehicle use the body.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level_Manager : MonoBehaviour
{

		public BikeCamera bikecam;

		public EVP.VehicleCameraController VCC;

		public Transform[] Heavybikeman;
		public Transform[] Trailbikeman;
		public Transform[] HeavyBike;
		public Transform[] TrailBike;
		public Transform[] cars;
		public GameObject carscontrollss;
		public GameObject Bikecontrollss;
		public GameObject[] coin;
		public GameObject[] arrow;
		public GameObject[] parking;
		public Text counter;
		/// <summary>
		/// Set only in the car branches (levels 3, 8 and 10) to the car's first child, which serves
		/// as the dashboard view target.
		/// </summary>
		private Transform dashboardtarget;
		private Transform outertarget;
		/// <summary>
		/// True while the countdown runs; countdown clears it after showing "GO".
		/// </summary>
		private bool iscounter;
		public GameObject counterimage;
		public bool IsInnercamera;
		public Image Dashboardimage;

		private int levelnumber;

		// Use this for initialization
		void Start ()
		{
				IsInnercamera = false;
				counterimage.SetActive (true);
				iscounter = true;
				// The countdown runs alongside the level setup below; see countdown.
				StartCoroutine (countdown (3));
				levelnumber = PlayerPrefs.GetInt ("Level");

				// levelnumber is 1-based, so level 8 enables coin[7], arrow[7] and parking[7].
				// Each of the three arrays needs one entry per level.
				coin [levelnumber - 1].SetActive (true);

				arrow [levelnumber - 1].SetActive (true);

				this.parking [levelnumber - 1].SetActive (true);


				// Maps each level to a vehicle. Trail bikes 0, 1 and 2 serve levels 1, 4 and 7.
				// Heavy bikes 1, 2, 0 and 1 serve levels 2, 5, 6 and 9. Cars 0, 1 and 0 serve
				// levels 3, 8 and 10. A level outside 1 to 10 activates no vehicle and no
				// controls.
				if (levelnumber == 1) {
						TrailBike [0].gameObject.SetActive (true);
						bikecam.BikerMan = Trailbikeman [0];
						bikecam.target = TrailBike [0];
						BikeControlls ();

				} else if (levelnumber == 2) {
						HeavyBike [1].gameObject.SetActive (true);
						bikecam.BikerMan = Heavybikeman [1];
						bikecam.target = HeavyBike [1];
						BikeControlls ();
						
				} else if (levelnumber == 3) {
						cars [0].gameObject.SetActive (true);
						VCC.target = cars [0];
						outertarget = cars [0];
						dashboardtarget = cars [0].GetChild (0);
						Carcontrolls ();
						
				} else if (levelnumber == 4) {
						TrailBike [1].gameObject.SetActive (true);
						bikecam.BikerMan = Trailbikeman [1];
						bikecam.target = TrailBike [1];
						BikeControlls ();
						
				} else if (levelnumber == 5) {
						HeavyBike [2].gameObject.SetActive (true);
						bikecam.BikerMan = Heavybikeman [2];
						bikecam.target = HeavyBike [2];
						BikeControlls ();
						
				} else if (levelnumber == 6) {
						HeavyBike [0].gameObject.SetActive (true);
						bikecam.BikerMan = Heavybikeman [0];
						bikecam.target = HeavyBike [0];
						BikeControlls ();
						
				} else if (levelnumber == 7) {
						TrailBike [2].gameObject.SetActive (true);
						bikecam.BikerMan = Trailbikeman [2];
						bikecam.target = TrailBike [2];
						BikeControlls ();
						
				} else if (levelnumber == 8) {
						cars [1].gameObject.SetActive (true);
						VCC.target = cars [1];
						outertarget = cars [1];
						dashboardtarget = cars [1].GetChild (0);
						Carcontrolls ();
						
				} else if (levelnumber == 9) {
						HeavyBike [1].gameObject.SetActive (true);
						bikecam.BikerMan = Heavybikeman [1];
						bikecam.target = HeavyBike [1];
						BikeControlls ();
						
				} else if (levelnumber == 10) {
						cars [0].gameObject.SetActive (true);
						VCC.target = cars [0];
						outertarget = cars [0];
						dashboardtarget = cars [0].GetChild (0);
						Carcontrolls ();
						
				} 
		}


		void Carcontrolls ()
		{
				// Enables the vehicle camera script found on the main camera, then shows the car
				// control panel.
				Camera.main.gameObject.GetComponent<EVP.VehicleCameraController> ().enabled = true;
				carscontrollss.SetActive (true);
		}

		public void Resetbutton ()
		{
				// Lifts the car one unit on its local y axis and turns it to a 180 degree yaw,
				// which drops any pitch or roll.
				outertarget.localPosition = new Vector3 (outertarget.localPosition.x, outertarget.localPosition.y + 1f, outertarget.localPosition.z);
				outertarget.localRotation = Quaternion.Euler (0, 180f, 0);
		}



		void BikeControlls ()
		{
				// Enables the bike camera script on the main camera, then shows the bike control
				// panel.
				Camera.main.gameObject.GetComponent<BikeCamera> ().enabled = true;
				Bikecontrollss.SetActive (true);
		}

		/// <summary>
		/// Shows count, count-1, ... 0 for 0.3 s each, then "GO" for 0.3 s; from 3 that is five
		/// steps, 1.5 s in all. Each step starts a new coroutine, and StopAllCoroutines ends the chain.
		/// </summary>
		IEnumerator countdown (int count)
		{



				// count is decremented before the wait. Starting from 3, the screen shows 3, 2, 1
				// and 0, and the call made with -1 takes the "GO" branch.
				if (iscounter && count >= 0) {


						counter.text = count.ToString ();
						
						count--;

						yield return new  WaitForSeconds (0.3f);
						StartCoroutine (countdown (count));
				} else {

						counter.text = "GO";

						yield return new WaitForSeconds (0.3f);

						iscounter = false;

						this.counterimage.SetActive (false);

						// This also stops any other coroutine running on this component.
						this.StopAllCoroutines ();
						
				}




		}

		public void Innercamera ()
		{

				// The first call moves the vehicle camera to the dashboard child and shows the
				// dashboard overlay; the next call hides the overlay and returns the camera to the
				// car body.
				if (!IsInnercamera) {
						Debug.Log ("helo i ma the inner cam");
						
						Dashboardimage.enabled = true;
						VCC.settraget (dashboardtarget);
						IsInnercamera = true;
				} else {
						Dashboardimage.enabled = false;
						VCC.settraget1 (outertarget);
						IsInnercamera = false;
				}
		}

		public Transform activevehicle ()
		{
				return outertarget;
		}
}
