using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds each scene from the game's own classes and wires the fields the
/// scene would. Engine.Step then starts it.
/// </summary>
public static class Scenes {

	public static LanletraPlugin Plugin () {
		return Make ("LanletraPlugin").AddComponent<LanletraPlugin> ();
	}

	/// <summary>
	/// Scene 1; unlocked stands for the progress that earlier play saved.
	/// </summary>
	public static LevelSelection LevelSelect (int unlocked) {
		// Progress is stored before the scene exists, so the script finds it whenever it reads it;
		// with 2 stored, the tests see levels 1 to 3 open.
		PlayerPrefs.SetInt ("Unlock", unlocked);
		MainCamera ();
		LevelSelection selection = Make ("LevelSelection").AddComponent<LevelSelection> ();
		selection.Buttonsound = new AudioClip { name = "click" };
		// All ten locks start active; the script hides the ones for open levels.
		selection.lockimages = Group ("Lock", 10, true);
		// Each level button gets an Image, whose sprite a press replaces with the matching
		// pressimg entry.
		selection.levelbutton = Array.ConvertAll (Group ("Level", 10, true), button => button.AddComponent<Image> ());
		selection.pressimg = new Sprite[10];
		for (int i = 0; i < 10; i++) {
			// Names run "pressed 1" to "pressed 10", which is how Program shows which sprite a
			// press set.
			selection.pressimg [i] = new Sprite { name = "pressed " + (i + 1) };
		}
		// The select button starts hidden and appears once a level is pressed.
		selection.selectbutton = Make ("Select", false);
		return selection;
	}

	public static Objective_Manager Objective () {
		MainCamera ();
		Objective_Manager objective = Make ("Objective_Manager").AddComponent<Objective_Manager> ();
		objective.buttonsound = new AudioClip { name = "click" };
		objective.objectivetext = Make ("ObjectiveText").AddComponent<Text> ();
		// The placeholder stays only when the saved level has no text of its own, as for level 11
		// in the tests.
		objective.objectivetext.text = "Objective";
		objective.loadingimage = Make ("Loading").AddComponent<Image> ();
		objective.loadingimage.enabled = false;
		return objective;
	}

	/// <summary>
	/// Scene 3: Level_Manager, with Coin_Arrow_ManagerScript on the same object.
	/// </summary>
	public static Level_Manager Level () {
		// Both camera scripts start disabled; Level_Manager turns on the one that matches the
		// level's vehicle.
		GameObject camera = MainCamera ();
		camera.AddComponent<BikeCamera> ().enabled = false;
		camera.AddComponent<EVP.VehicleCameraController> ().enabled = false;
		GameObject managers = Make ("Managers");
		Level_Manager manager = managers.AddComponent<Level_Manager> ();
		manager.bikecam = camera.GetComponent<BikeCamera> ();
		manager.VCC = camera.GetComponent<EVP.VehicleCameraController> ();
		// Three of each bike and two cars, all inactive; in the tests level 2 brings up HeavyBike
		// [1], level 3 cars [0] and level 8 cars [1].
		manager.Heavybikeman = Transforms (Group ("Heavy bike rider", 3, false));
		manager.Trailbikeman = Transforms (Group ("Trail bike rider", 3, false));
		manager.HeavyBike = Transforms (Group ("Heavy bike", 3, false));
		manager.TrailBike = Transforms (Group ("Trail bike", 3, false));
		manager.cars = Transforms (Group ("Car", 2, false));
		foreach (Transform car in manager.cars) {
			// Cars start at (4, 0, 7), so Reset's lift shows up as (4, 1, 7).
			car.localPosition = new Vector3 (4, 0, 7);
			// Each car's Dashboard becomes its child 0, the inside-view camera target.
			Make ("Dashboard").transform.SetParent (car);
		}
		manager.carscontrollss = Make ("Car controls", false);
		manager.Bikecontrollss = Make ("Bike controls", false);
		manager.coin = Group ("Coins", 10, false);
		manager.arrow = Group ("Arrows", 10, false);
		manager.parking = Group ("Parking", 10, false);
		manager.counter = Make ("Counter").AddComponent<Text> ();
		manager.counterimage = Make ("Counter image", false);
		manager.Dashboardimage = Make ("Dashboard image").AddComponent<Image> ();
		manager.Dashboardimage.enabled = false;
		// The coin script sits on the same object as Level_Manager, which is how Program reaches
		// it through manager.GetComponent.
		managers.AddComponent<Coin_Arrow_ManagerScript> ().totalcointext = Make ("Coin total").AddComponent<Text> ();
		return manager;
	}

	static GameObject MainCamera () {
		GameObject camera = Make ("Main Camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		return camera;
	}

	/// <summary>
	/// The GameObject constructor has already registered the object as active; SetActive then
	/// applies the wanted state.
	/// </summary>
	static GameObject Make (string name, bool active = true) {
		GameObject gameObject = new GameObject (name);
		gameObject.SetActive (active);
		return gameObject;
	}

	static GameObject[] Group (string name, int count, bool active) {
		GameObject[] group = new GameObject[count];
		for (int i = 0; i < count; i++) {
			// For example, Group ("Lock", 10, true) gives "Lock 1" through "Lock 10".
			group [i] = Make (name + " " + (i + 1), active);
		}
		return group;
	}

	static Transform[] Transforms (GameObject[] group) {
		return Array.ConvertAll (group, gameObject => gameObject.transform);
	}
}
