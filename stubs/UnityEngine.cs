// Stand-in for the Unity engine, not Unity's code: the members the game's scripts call, what a
// host needs to build a scene (new GameObject, AddComponent, SetParent), and Engine.Step, which
// plays the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using StbImageSharp;

namespace UnityEngine {

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

	public static class Application {
		// The game's target, unless a caller sets another.
		public static RuntimePlatform platform = RuntimePlatform.Android;
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { int value; ints.TryGetValue (key, out value); return value; }

		public static void SetInt (string key, int value) { ints [key] = value; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>
	/// Euler stores the angles exactly as given, where Unity converts them to a rotation and its
	/// eulerAngles come back in the 0–360 range.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3 (x, y, z) }; }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The scene and its frame loop, played by the host: Step runs Start once for each new behaviour,
	/// then each coroutine whose wait is over, in time order.
	/// </summary>
	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; }

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<MonoBehaviour> starting = new List<MonoBehaviour> ();
		internal static List<Routine> routines = new List<Routine> ();
		public static double time;

		public static void Step (float seconds) {
			List<MonoBehaviour> now = new List<MonoBehaviour> (starting);
			starting.Clear ();
			foreach (MonoBehaviour behaviour in now) {
				Invoke (behaviour, "Start");
			}
			double end = time + seconds;
			for (Routine next = Next (end); next != null; next = Next (end)) {
				routines.Remove (next);
				time = Math.Max (time, next.wake);
				Run (next.owner, next.body);
			}
			time = end;
		}

		static Routine Next (double end) {
			Routine next = null;
			foreach (Routine routine in routines) {
				if (routine.wake <= end + 1e-6 && (next == null || routine.wake < next.wake)) next = routine;
			}
			return next;
		}

		internal static void Run (MonoBehaviour owner, IEnumerator body) {
			if (body.MoveNext ()) {
				WaitForSeconds wait = body.Current as WaitForSeconds;
				routines.Add (new Routine { owner = owner, body = body, wake = time + (wait == null ? 0 : wait.seconds) });
			}
		}

		internal static object Invoke (MonoBehaviour behaviour, string method) {
			MethodInfo info = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return info == null ? null : info.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void Unload () {
			objects.Clear ();
			starting.Clear ();
			routines.Clear ();
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Every component of that type in the scene, in an array of that very type.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type) {
			List<Component> found = new List<Component> ();
			foreach (GameObject gameObject in Engine.objects) {
				found.AddRange (gameObject.components.FindAll (type.IsInstanceOfType));
			}
			Object[] array = (Object[])Array.CreateInstance (type, found.Count);
			Array.Copy (found.ToArray (), array, found.Count);
			return array;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () where T : Component { return (T)components.Find (component => component is T); }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				// Awake runs here and Start is queued even when the GameObject is inactive, where
				// Unity waits until the object is active.
				Engine.Invoke (behaviour, "Awake");
				Engine.starting.Add (behaviour);
			}
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation;
		List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Only the new parent's child list changes: the child is not removed from an earlier
		/// parent, unlike in Unity.
		/// </summary>
		public void SetParent (Transform parent) { parent.children.Add (this); }

		public Transform GetChild (int index) { return children [index]; }

		public Transform FindChild (string name) { return children.Find (child => child.name == name); }
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Runs to the first yield at once, as Unity does.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine); }

		public void StartCoroutine (string methodName) { StartCoroutine ((IEnumerator)Engine.Invoke (this, methodName)); }

		public void StopAllCoroutines () { Engine.routines.RemoveAll (routine => routine.owner == this); }
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				Object[] cameras = FindObjectsOfType (typeof(Camera));
				// Returns the first Camera in the scene, where Unity returns the first enabled
				// camera tagged MainCamera.
				return cameras.Length > 0 ? (Camera)cameras [0] : null;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public bool mute;
		// The clip it last played.
		public AudioClip clip;

		public void PlayOneShot (AudioClip clip) { this.clip = clip; }
	}

	public class Sprite : Object { }

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) { this.width = width; this.height = height; }

		public bool LoadImage (byte[] data) {
			ImageResult image = ImageResult.FromMemory (data);
			width = image.Width;
			height = image.Height;
			return true;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class RawImage : Behaviour {
		public Texture texture;
		public Vector2 sizeDelta;

		public void SetNativeSize () { sizeDelta = new Vector2 (texture.width, texture.height); }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The build index last asked for.
		public static int loadedIndex = -1;

		public static void LoadScene (int sceneBuildIndex) {
			loadedIndex = sceneBuildIndex;
			// Everything is cleared at once, where Unity finishes loading on the next frame.
			Engine.Unload ();
		}
	}
}
