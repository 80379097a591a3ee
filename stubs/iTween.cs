// Stand-in for the iTween tweening library: a tween behaviour that moves position, scale or local
// euler angles to the values given over time (linear for every EaseType), then sends "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBounce, spring }

	string kind;
	Hashtable args;
	float elapsed, duration;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table [args [i]] = args [i + 1];
		}
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotate", args); }

	static void Launch (GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	float Number (string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	bool local { get { return args.ContainsKey ("islocal") && (bool) args ["islocal"]; } }

	Vector3 current {
		get {
			if (kind == "scale") {
				return transform.localScale;
			}
			if (kind == "rotate") {
				return transform.localEulerAngles;
			}
			return local ? transform.localPosition : transform.position;
		}
		set {
			if (kind == "scale") {
				transform.localScale = value;
			} else if (kind == "rotate") {
				transform.localEulerAngles = value;
			} else if (local) {
				transform.localPosition = value;
			} else {
				transform.position = value;
			}
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = elapsed - Number ("delay", 0);
		if (t < 0) {
			return;
		}
		if (!running) {
			running = true;
			from = current;
			// Only the x, y and z keys set the target; a "position", "scale" or "rotation" vector
			// in args is ignored here, unlike iTween, which accepts them.
			to = new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
			duration = args.ContainsKey ("time") ? Number ("time", 1) : args.ContainsKey ("speed") ? Vector3.Distance (from, to) / Number ("speed", 1) : 1;
		}
		if (t < duration) {
			current = Vector3.Lerp (from, to, t / duration);
			return;
		}
		current = to;
		Destroy (this);
		if (args.ContainsKey ("oncomplete")) {
			GameObject target = args.ContainsKey ("oncompletetarget") ? (GameObject) args ["oncompletetarget"] : gameObject;
			target.SendMessage ((string) args ["oncomplete"], null);
		}
	}
}
