// Stand-in for Unity's static services (Application, Time, Input, PlayerPrefs, Debug, Gizmos), the
// Android plug-in bridge and the inspector attributes, as the Engine host drives them.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum KeyCode { None, Return, Escape }

	public static class Application {
		internal static int level;
		internal static string levelName = "";
		internal static RuntimePlatform runtimePlatform;

		public static int loadedLevel { get { return level; } }
		public static string loadedLevelName { get { return levelName; } }
		public static RuntimePlatform platform { get { return runtimePlatform; } set { runtimePlatform = value; } }

		public static void LoadLevel (int index) { Load (index, index.ToString ()); }
		public static void LoadLevel (string name) { Load (Engine.scenes.FindIndex (s => s.Key == name), name); }
		public static AsyncOperation LoadLevelAsync (string name) {
			AsyncOperation operation = Load (Engine.scenes.FindIndex (s => s.Key == name), name);
			operation.async = true;
			return operation;
		}

		static AsyncOperation Load (int index, string name) {
			AsyncOperation operation = new AsyncOperation ();
			if (index < 0 || index >= Engine.scenes.Count) {
				Debug.LogError ("Scene '" + name + "' is not in the build list");
			} else {
				Engine.sceneToLoad = index;
				Engine.loading = operation;
			}
			return operation;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float) Engine.time; } }
	}

	public static class Input {
		internal static Vector3 mouse;
		internal static bool mouseDown;
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyDown (string name) { return down.Contains ((KeyCode) Enum.Parse (typeof (KeyCode), name, true)); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }
		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}
	}

	/// <summary>
	/// Values are kept only in memory and cleared by Engine.Reset, unlike Unity, where PlayerPrefs
	/// persist between runs.
	/// </summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogFormat (string format, params object[] args) { Console.WriteLine (format, args); }
		/// <summary>
		/// Writes to the console exactly as Log does, unlike Unity, which marks the message as an
		/// error.
		/// </summary>
		public static void LogError (object message) { Console.WriteLine (message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Gizmos {
		internal static List<Vector3[]> lines = new List<Vector3[]> ();

		public static void DrawLine (Vector3 from, Vector3 to) { lines.Add (new Vector3[] { from, to }); }
	}

	public class AndroidJavaObject {
		protected string className;

		public AndroidJavaObject (string className) { this.className = className; }

		/// <summary>
		/// Only logs the class and method name, unlike Unity, which calls into Java.
		/// </summary>
		public void Call (string methodName, params object[] args) {
			Debug.Log ("AndroidJavaObject " + className + "." + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }

		public T CallStatic<T> (string methodName, params object[] args) {
			// Returns a new object named after the same class whatever the method, unlike Unity,
			// which returns the Java method's result.
			return (T) (object) new AndroidJavaObject (className);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public class SpaceAttribute : Attribute {
		public SpaceAttribute (float height) { }
	}
}
