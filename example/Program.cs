// The start: plays the engine's part through the game's three screens for one level, pressing what a
// player would and printing what each screen then shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

int level = 0, unlocked = 0;
if (args.Length < 1 || args.Length > 2 || !int.TryParse (args [0], out level) || level < 1 || level > 10 || args.Length == 2 && !int.TryParse (args [1], out unlocked)) {
	Console.WriteLine ("usage: dotnet run --project example -- LEVEL(1-10) [UNLOCKED]");
	return 2;
}

// The plug-in object comes first: its Awake sets the static pluginObject (Application.platform is
// Android by default here), and Asked reads that object's recorded calls on every screen.
Scenes.Plugin ();
// Fields are wired only after AddComponent has already run Awake, and Start waits for Engine.Step,
// so Step (0) is what lets LevelSelection's Start see the wired fields.
LevelSelection selection = Scenes.LevelSelect (unlocked);
Engine.Step (0);
Console.WriteLine ("Scene 1, level selection");
// A level is open when its lock image is inactive; i - 1 turns the level number, counted from 1,
// into an array index.
Console.WriteLine ("  open levels: " + string.Join (" ", Enumerable.Range (1, 10).Where (i => !selection.lockimages [i - 1].activeSelf)));
Screen ();
// Exit code 1 means the level can't be picked; 2 is kept for bad arguments.
if (selection.lockimages [level - 1].activeSelf) {
	Console.WriteLine ("level " + level + " is locked");
	return 1;
}
selection.level (level);
Console.WriteLine ("  pressed level " + level + ": button sprite " + selection.levelbutton [level - 1].sprite.name + ", select button shown " + selection.selectbutton.activeSelf + ", saved Level " + PlayerPrefs.GetInt ("Level") + ", played " + Camera.main.GetComponent<AudioSource> ().clip.name);
// SelectButton loads scene 2, and loading clears every object built so far, so the next screen is
// built from scratch.
selection.SelectButton ();
if (!Loaded (2)) return 1;

Objective_Manager objective = Scenes.Objective ();
Engine.Step (0);
Console.WriteLine ("Scene 2, objective");
Console.WriteLine ("  objective: " + objective.objectivetext.text);
Screen ();
// The camera's AudioSource is kept before OK because OK loads scene 3, which empties the scene,
// and Camera.main would then find no camera.
AudioSource click = Camera.main.GetComponent<AudioSource> ();
objective.Okbutton ();
Console.WriteLine ("  pressed OK: played " + click.clip.name + ", loading image shown " + objective.loadingimage.enabled + ", ad plug-in asked " + Asked ());
if (!Loaded (3)) return 1;

Level_Manager manager = Scenes.Level ();
// The start time is taken before the first Step so the printed time covers the whole countdown.
double start = Engine.time;
Engine.Step (0);
Console.WriteLine ("Scene 3, level " + level);
Console.Write ("  counter:");
// Each pass shows one counter value, then advances 0.3 s. The tests see 3, 2, 1, 0 and GO, with
// the image hidden after the fifth step, so the line prints 1.5 s.
while (manager.counterimage.activeSelf) {
	Console.Write (" " + manager.counter.text);
	Engine.Step (0.3f);
}
Console.WriteLine (", then the counter image hides at {0:F1} s", Engine.time - start);
// Single throws unless exactly one bike or car is active.
Console.WriteLine ("  vehicle on: " + manager.HeavyBike.Concat (manager.TrailBike).Concat (manager.cars).Single (vehicle => vehicle.gameObject.activeSelf).name);
// Only the enabled camera script's target is read, because the other script's target may never
// have been set.
Console.WriteLine ("  camera scripts enabled: BikeCamera " + manager.bikecam.enabled + ", VehicleCameraController " + manager.VCC.enabled + "; target " + (manager.bikecam.enabled ? manager.bikecam.target.name + ", rider " + manager.bikecam.BikerMan.name : manager.VCC.target.name));
Console.WriteLine ("  controls shown: car " + manager.carscontrollss.activeSelf + ", bike " + manager.Bikecontrollss.activeSelf);
Console.WriteLine ("  groups on: " + string.Join (", ", manager.coin.Concat (manager.arrow).Concat (manager.parking).Where (group => group.activeSelf).Select (group => group.name)));
Console.WriteLine ("  coin total: " + manager.GetComponent<Coin_Arrow_ManagerScript> ().totalcointext.text);
// Reset and the inside view are pressed only on car levels, which are the ones that show the car
// controls.
if (manager.carscontrollss.activeSelf) {
	Transform car = manager.activevehicle ();
	manager.Resetbutton ();
	Console.WriteLine ("  pressed Reset: " + car.name + " at " + car.localPosition + ", turned to " + car.localRotation.eulerAngles);
	// Two presses, because the inside view toggles: the second press hands the camera target back
	// to the car and hides the dashboard.
	for (int press = 0; press < 2; press++) {
		manager.Innercamera ();
		Console.WriteLine ("  pressed inside view: camera target " + manager.VCC.target.name + ", dashboard image shown " + manager.Dashboardimage.enabled);
	}
}
return 0;

// What the ad plug-in was asked since the last look, and whether the screen is muted.
void Screen () {
	Console.WriteLine ("  muted " + Camera.main.GetComponent<AudioSource> ().mute + ", ad plug-in asked " + Asked ());
}

string Asked () {
	// The list is cleared after it is read, so each report shows only the calls made since the
	// last report.
	string asked = string.Join (", ", LanletraPlugin.pluginObject.calls.Select (call => call.method));
	LanletraPlugin.pluginObject.calls.Clear ();
	return asked;
}

bool Loaded (int scene) {
	// loadedIndex is the last index passed to LoadScene and stays -1 until the first load.
	Console.WriteLine ("  loads scene " + SceneManager.loadedIndex);
	return SceneManager.loadedIndex == scene;
}
