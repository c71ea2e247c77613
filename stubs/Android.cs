// Stand-in for Unity's Android bridge, playing the Java side of the ad and analytics plug-in: it
// records each call with its arguments, and answers Call<T> with what the host or a test handed it
// in answers (the ad network's content).
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaObject {
		public string className;
		public List<(string method, object[] args)> calls = new List<(string method, object[] args)> ();
		public Dictionary<string, object> answers = new Dictionary<string, object> ();

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }

		public void Call (string methodName, params object[] args) { calls.Add ((methodName, args)); }

		public T Call<T> (string methodName, params object[] args) {
			Call (methodName, args);
			object answer;
			return answers.TryGetValue (methodName, out answer) ? (T)answer : default(T);
		}

		// An object standing for the static field.
		public T GetStatic<T> (string fieldName) { return (T)(object)new AndroidJavaObject (className + "." + fieldName); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }
	}
}
