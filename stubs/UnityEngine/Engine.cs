// Stand-in for the Unity player (not a Unity type): the host side that keeps the build list, loads
// scenes, copies objects and steps frames in Unity's order (shared/ENGINE.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		public static float frameTime = 0.02f;

		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Component> components = new List<Component> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>> ();
		internal static int sceneToLoad = -1;
		internal static AsyncOperation loading;
		internal static double time;
		internal static int frameCount;
		// The other stand-ins clear their own state with the engine's.
		internal static event Action reset;

		static Dictionary<long, Collider[]> pairs = new Dictionary<long, Collider[]> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static Vector3? click;
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();

		internal class Invocation {
			public MonoBehaviour owner;
			public string methodName;
			public double due;
			public int frame;
		}

		public static void AddScene (string name, Action build) {
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}
		public static GameObject Prefab (string name) {
			GameObject prefab = new GameObject (name);
			prefab.isPrefab = true;
			return prefab;
		}
		public static void Click (float x, float y) { click = new Vector3 (x, y, 0); }
		public static void KeyDown (KeyCode key) { keysDown.Add (key); }
		public static void KeyUp (KeyCode key) { keysUp.Add (key); }
		public static void SetAxis (string axisName, float value) { Input.axes [axisName] = value; }

		public static void Run (float seconds) {
			for (int frames = (int) Math.Ceiling (seconds / frameTime - 1e-3); frames > 0; frames--) {
				Step ();
			}
		}

		public static void Step () {
			frameCount++;
			// Each frame advances a fixed frameTime × timeScale, 0.02 s at scale 1. Unity instead
			// measures deltaTime from the real frame.
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			Input.mouseDown = click != null;
			Input.mouse = click ?? Input.mouse;
			click = null;
			Input.down.UnionWith (keysDown);
			Input.up.UnionWith (keysUp);
			keysDown.Clear ();
			keysUp.Clear ();

			foreach (Component c in Live<Component> ()) {
				if (!c.awoken && c.gameObject.inScene) {
					Awake (c);
				}
			}
			foreach (MonoBehaviour b in Live<MonoBehaviour> ()) {
				if (!b.started && b.awoken && b.enabled && b.gameObject.inScene) {
					b.started = true;
					Run (b, "Start");
				}
			}

			// Bodies only move by their velocity once a frame: there is no gravity, drag, fixed
			// step or collision response as in Unity's physics.
			foreach (Rigidbody body in Live<Rigidbody> ()) {
				if (!body.isKinematic) {
					body.transform.position += body.velocity * Time.deltaTime;
				}
			}
			foreach (NavMeshAgent agent in Live<NavMeshAgent> ()) {
				if (agent.enabled && agent.destination != null) {
					agent.Walk ();
				}
			}
			Touch ();

			Each ("Update");
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (coroutines.Contains (c) && Ready (c)) {
					Advance (c);
				}
			}
			foreach (Invocation i in invokes.ToArray ()) {
				if (invokes.Contains (i) && frameCount > i.frame && time >= i.due - 1e-5) {
					invokes.Remove (i);
					Call (i.owner, i.methodName, new object[0]);
				}
			}
			Each ("LateUpdate");

			foreach (KeyValuePair<Object, double> d in destroys.ToArray ()) {
				if (time >= d.Value - 1e-5) {
					destroys.Remove (d);
					Remove (d.Key);
				}
			}
			// Async progress goes 0.25, 0.5 and 0.75 at three frame ends, and the scene loads at
			// the end of the next one. Unity's timing instead depends on the actual load.
			if (sceneToLoad >= 0 && loading.async && loading.progress < 0.75f) {
				loading.progress += 0.25f;
			} else if (sceneToLoad >= 0) {
				int index = sceneToLoad;
				sceneToLoad = -1;
				foreach (GameObject g in objects.ToArray ()) {
					if (!g.isAsset && g.transform.parent == null) {
						Remove (g);
					}
				}
				Application.level = index;
				Application.levelName = scenes [index].Key;
				loading.isDone = true;
				loading.progress = 1;
				scenes [index].Value ();
			}
			Input.mouseDown = false;
			Input.down.Clear ();
			Input.up.Clear ();
		}

		public static List<Vector3[]> DrawGizmos () {
			Gizmos.lines.Clear ();
			foreach (MonoBehaviour b in Live<MonoBehaviour> ()) {
				Run (b, "OnDrawGizmos");
			}
			return new List<Vector3[]> (Gizmos.lines);
		}

		public static void Reset () {
			frameTime = 0.02f;
			scenes.Clear ();
			objects.Clear ();
			components.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			pairs.Clear ();
			sceneToLoad = -1;
			loading = null;
			time = 0;
			frameCount = 0;
			click = null;
			keysDown.Clear ();
			keysUp.Clear ();
			Input.mouse = Vector3.zero;
			Input.axes.Clear ();
			Time.timeScale = 1;
			Time.deltaTime = 0;
			PlayerPrefs.DeleteAll ();
			Application.level = 0;
			Application.levelName = "";
			Application.platform = RuntimePlatform.LinuxPlayer;
			AudioListener.volume = 1;
			// Seed 0 gives the same Random sequence after every Reset, unlike Unity, whose seed
			// differs between runs.
			Random.generator = new System.Random (0);
			if (reset != null) {
				reset ();
			}
		}

		// The components of the scene's active objects, as they stand when the call is made.
		internal static List<T> Live<T> () {
			return components.Where (c => c is T && c.gameObject.inScene).Cast<T> ().ToList ();
		}

		static void Each (string methodName) {
			foreach (MonoBehaviour b in Live<MonoBehaviour> ()) {
				if (b.started && b.enabled && !b.destroyed && b.gameObject.inScene) {
					Run (b, methodName);
				}
			}
		}

		static void Awake (Component c) {
			c.awoken = true;
			if (c is MonoBehaviour) {
				Run ((MonoBehaviour) c, "Awake");
			}
		}

		static void Run (MonoBehaviour b, string methodName) {
			if (Method (b.GetType (), methodName, 0) != null) {
				IEnumerator routine = Call (b, methodName, new object[0]) as IEnumerator;
				if (routine != null) {
					StartCoroutine (b, routine, null);
				}
			}
		}

		// Calls a method by name, private ones too; one that returns IEnumerator runs as a coroutine.
		internal static object Call (MonoBehaviour b, string methodName, object[] args) {
			MethodInfo m = Method (b.GetType (), methodName, args.Length) ?? Method (b.GetType (), methodName, 0);
			object result = null;
			try {
				result = m.Invoke (b, m.GetParameters ().Length == 0 ? new object[0] : args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			return result;
		}

		static MethodInfo Method (Type type, string methodName, int argCount) {
			string key = type.FullName + "." + methodName + "/" + argCount;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = type; m == null && t != typeof (MonoBehaviour); t = t.BaseType) {
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == methodName && x.GetParameters ().Length == argCount);
				}
				methods [key] = m;
			}
			return m;
		}

		internal static int Send (GameObject g, string methodName, object value) {
			int receivers = 0;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (Method (b.GetType (), methodName, 1) != null || Method (b.GetType (), methodName, 0) != null) {
					receivers++;
					object result = Call (b, methodName, new object[] { value });
					if (result is IEnumerator) {
						StartCoroutine (b, (IEnumerator) result, null);
					}
				}
			}
			return receivers;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string methodName) {
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add (c);
			Advance (c);
			return c;
		}

		static void Advance (Coroutine c) {
			if (c.routine.MoveNext ()) {
				WaitForSeconds wait = c.routine.Current as WaitForSeconds;
				c.frame = frameCount;
				c.until = time + (wait == null ? 0 : wait.seconds);
			} else {
				c.done = true;
				coroutines.Remove (c);
			}
		}

		static bool Ready (Coroutine c) {
			object wait = c.routine.Current;
			if (wait is AsyncOperation) {
				return ((AsyncOperation) wait).isDone;
			}
			if (wait is Coroutine) {
				return ((Coroutine) wait).done;
			}
			return frameCount > c.frame && time >= c.until - 1e-5;
		}

		// Box overlaps of enabled colliders: enter events for new pairs, trigger exits for ended ones.
		static void Touch () {
			// Events here need no Rigidbody, unlike Unity, which sends them only when one collider
			// of the pair has one. No Stay messages and no OnCollisionExit are sent.
			List<Collider> live = Live<Collider> ().Where (c => c.enabled).ToList ();
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]> ();
			for (int i = 0; i < live.Count; i++) {
				for (int j = i + 1; j < live.Count; j++) {
					if (live [i].Overlaps (live [j])) {
						now [(long) Math.Min (live [i].id, live [j].id) << 32 | (long) Math.Max (live [i].id, live [j].id)] = new Collider[] { live [i], live [j] };
					}
				}
			}
			foreach (KeyValuePair<long, Collider[]> pair in now) {
				if (!pairs.ContainsKey (pair.Key)) {
					Collider a = pair.Value [0], b = pair.Value [1];
					if (a.isTrigger || b.isTrigger) {
						Send (a.gameObject, "OnTriggerEnter", b);
						Send (b.gameObject, "OnTriggerEnter", a);
					} else {
						ContactPoint[] contacts = { new ContactPoint { point = (a.transform.position + b.transform.position) / 2 } };
						Send (a.gameObject, "OnCollisionEnter", new Collision { collider = b, contacts = contacts });
						Send (b.gameObject, "OnCollisionEnter", new Collision { collider = a, contacts = contacts });
					}
				}
			}
			foreach (KeyValuePair<long, Collider[]> pair in pairs) {
				Collider a = pair.Value [0], b = pair.Value [1];
				if (!now.ContainsKey (pair.Key) && live.Contains (a) && live.Contains (b) && (a.isTrigger || b.isTrigger)) {
					Send (a.gameObject, "OnTriggerExit", b);
					Send (b.gameObject, "OnTriggerExit", a);
				}
			}
			pairs = now;
		}

		// A new animator state swings the limbs: solid pairs with a collider below the animated object touch anew.
		internal static void Swing (Transform animated) {
			foreach (long key in pairs.Where (p => !p.Value [0].isTrigger && !p.Value [1].isTrigger && p.Value.Any (c => Below (c.transform, animated))).Select (p => p.Key).ToList ()) {
				pairs.Remove (key);
			}
		}

		static bool Below (Transform t, Transform above) {
			for (t = t.parent; t != null; t = t.parent) {
				if (t == above) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Every instance field is copied, private ones too, unlike Unity's Instantiate, which
		/// copies serialized fields only. Arrays and ICloneable values are duplicated, and
		/// references into the copied hierarchy point to the copy.
		/// </summary>
		internal static T Copy<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? ((Component) (Object) original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Clone (source.transform, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					for (Type t = pair.Key.GetType (); t != typeof (Component); t = t.BaseType) {
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							f.SetValue (pair.Value, Map (f.GetValue (pair.Key), map));
						}
					}
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (Component c in copy.GetComponentsInChildren<Component> ()) {
				Awake (c);
			}
			return (T) map [original];
		}

		static GameObject Clone (Transform t, Transform parent, Dictionary<Object, Object> map) {
			GameObject g = new GameObject (t.name);
			if (t is RectTransform) {
				g.AddComponent<RectTransform> ();
			}
			g.tag = t.tag;
			g.active = t.gameObject.active;
			map [t.gameObject] = g;
			map [t] = g.transform;
			g.transform.localPosition = t.localPosition;
			g.transform.localRotation = t.localRotation;
			g.transform.localScale = t.localScale;
			if (parent != null) {
				g.transform.parentTransform = parent;
				parent.children.Add (g.transform);
			}
			foreach (Component c in t.gameObject.components) {
				if (!(c is Transform)) {
					Component n = (Component) Activator.CreateInstance (c.GetType ());
					n.owner = g;
					g.components.Add (n);
					components.Add (n);
					map [c] = n;
				}
			}
			foreach (Transform child in t.children) {
				Clone (child, g.transform, map);
			}
			return g;
		}

		// A field's value for the copy: parts of the copied hierarchy become the matching parts.
		static object Map (object value, Dictionary<Object, Object> map) {
			Object found;
			if (value is Object && map.TryGetValue ((Object) value, out found)) {
				return found;
			}
			Array array = value as Array;
			if (array != null) {
				array = (Array) array.Clone ();
				for (int i = 0; i < array.Length; i++) {
					array.SetValue (Map (array.GetValue (i), map), i);
				}
				return array;
			}
			return value is ICloneable && !(value is string) ? ((ICloneable) value).Clone () : value;
		}

		internal static void Remove (Object o) {
			if (o.destroyed) {
				return;
			}
			GameObject g = o as GameObject;
			if (g != null) {
				foreach (Transform child in g.transform.children.ToArray ()) {
					Remove (child.gameObject);
				}
				if (g.transform.parent != null) {
					g.transform.parent.children.Remove (g.transform);
				}
				foreach (Component c in g.components.ToArray ()) {
					Remove (c);
				}
				objects.Remove (g);
			} else {
				components.Remove ((Component) o);
				((Component) o).gameObject.components.Remove ((Component) o);
				coroutines.RemoveAll (c => c.owner == o);
				invokes.RemoveAll (i => i.owner == o);
			}
			o.destroyed = true;
		}
	}
}
