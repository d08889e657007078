// Stand-in for the Unity engine's Android bridge and the game's native Android activity (the ad and
// analytics host, not rebuilt): each call on the activity is logged and kept for the tests to read.
using System.Collections.Generic;

namespace UnityEngine {

	public class AndroidJavaObject : System.IDisposable {
		/// <summary>Every call made on an activity, as "Method(arg, arg)".</summary>
		public static readonly List<string> calls = new List<string>();

		public void Call(string methodName, params object[] args) {
			string call = methodName + "(" + string.Join(", ", args) + ")";
			Debug.Log("Android: " + call);
			calls.Add(call);
		}

		public void Dispose() {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) {
		}

		/// <summary>The only static the game reads is UnityPlayer.currentActivity.</summary>
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() {
			return new T();
		}
	}
}
