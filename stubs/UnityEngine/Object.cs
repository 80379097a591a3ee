// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// it keeps the scene's objects for the Engine host, with no renderer behind them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator == (Object a, Object b) {
			bool aNull = (object) a == null || a.destroyed;
			bool bNull = (object) b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object) a == (object) b;
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return (object) this == o; }
		public override int GetHashCode () { return id; }

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return Engine.Copy (original, position, rotation);
		}
		public static void Destroy (Object obj) { Destroy (obj, 0); }
		public static void Destroy (Object obj, float t) {
			if ((object) obj != null) {
				Engine.destroys.Add (new KeyValuePair<Object, double> (obj, Engine.time + t));
			}
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool isPrefab;
		Transform root;
		string objectTag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
			root = AddComponent<Transform> ();
		}

		public Transform transform { get { return root; } }
		public string tag { get { return objectTag; } set { objectTag = value; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal bool isAsset {
			get { return transform.parent == null ? isPrefab : transform.parent.gameObject.isAsset; }
		}
		internal bool inScene { get { return !destroyed && !isAsset && activeInHierarchy; } }

		public void SetActive (bool value) {
			active = value;
			if (!value) {
				foreach (MonoBehaviour script in GetComponentsInChildren<MonoBehaviour> (true)) {
					Engine.coroutines.RemoveAll (c => c.owner == script);
				}
			}
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.owner = this;
			if (component is Transform && root != null) {
				((Transform) (Component) component).Replace (root);
				components [0] = component;
				root = (Transform) (Component) component;
			} else {
				components.Add (component);
			}
			Engine.components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T && !c.destroyed) {
					return (T) (object) c;
				}
			}
			return default (T);
		}
		public T GetComponentInChildren<T> () {
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found [0] : default (T);
		}
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		internal T[] GetComponentsInChildren<T> (bool includeInactive) {
			List<T> found = new List<T> ();
			if (includeInactive || activeInHierarchy) {
				foreach (Component c in components) {
					if (c is T && !c.destroyed) {
						found.Add ((T) (object) c);
					}
				}
				foreach (Transform child in transform.children) {
					found.AddRange (child.gameObject.GetComponentsInChildren<T> (includeInactive));
				}
			}
			return found.ToArray ();
		}

		public void SendMessage (string methodName, object value) {
			if (Engine.Send (this, methodName, value) == 0) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
		public void SendMessageUpwards (string methodName) { SendMessageUpwards (methodName, null); }
		public void SendMessageUpwards (string methodName, object value) {
			int receivers = 0;
			for (Transform t = transform; t != null; t = t.parent) {
				receivers += Engine.Send (t.gameObject, methodName, value);
			}
			if (receivers == 0) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Matches only an object's whole name, unlike Unity, which also reads a name containing
		/// '/' as a path down the hierarchy.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find (g => g.inScene && g.name == name);
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws for an
		/// undefined tag; any string is accepted as a tag here.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return Engine.objects.Find (g => g.inScene && g.tag == tag);
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll (g => g.inScene && g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () { return owner.GetComponentsInChildren<T> (); }
		public void SendMessageUpwards (string methodName, object value) { owner.SendMessageUpwards (methodName, value); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour {

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartCoroutine (this, routine, null);
		}
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value) {
			object[] args = value == null ? new object[0] : new object[] { value };
			return Engine.StartCoroutine (this, (IEnumerator) Engine.Call (this, methodName, args), methodName);
		}
		public void StopCoroutine (string methodName) {
			Engine.coroutines.RemoveAll (c => c.owner == this && c.methodName == methodName);
		}
		public void StopAllCoroutines () {
			Engine.coroutines.RemoveAll (c => c.owner == this);
		}
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Engine.Invocation { owner = this, methodName = methodName, due = Engine.time + time, frame = Engine.frameCount });
		}
		public static void print (object message) { Debug.Log (message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction {
		internal bool async;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
