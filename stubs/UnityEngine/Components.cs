// Stand-in for Unity's camera, animator, audio and renderer components and their assets: they keep
// the state the scripts set and read; nothing is drawn or heard.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject camera = GameObject.FindWithTag ("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera> ();
			}
		}

		/// <summary>
		/// The screen point becomes a world offset from the camera and the ray runs straight along
		/// its forward axis. Unity instead casts through the camera's projection from pixel
		/// coordinates.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (transform.position + transform.rotation * new Vector3 (position.x, position.y, 0), transform.forward);
		}
	}

	public class RuntimeAnimatorController : Object {
		internal List<string[]> states = new List<string[]> ();

		public void AddState (string name, string tag) { states.Add (new string[] { name, tag }); }
		internal string[] State (string name) { return states.Find (s => s [0] == name); }
	}

	public struct AnimatorStateInfo {
		internal string name, tag;
		public float normalizedTime;

		public bool IsName (string name) { return this.name == name; }
		public bool IsTag (string tag) { return this.tag == tag; }
	}

	public class Animator : Behaviour {
		RuntimeAnimatorController controller;
		string state = "";
		double entered;
		Hashtable bools = new Hashtable ();

		public RuntimeAnimatorController runtimeAnimatorController {
			get { return controller; }
			set {
				controller = value;
				state = value.states.Count > 0 ? value.states [0] [0] : "";
				entered = Engine.time;
			}
		}

		// A state plays one cycle (1 s), then the default state returns unless its bool is true.
		string Current () {
			if (controller != null && controller.states.Count > 0 && state != controller.states [0] [0] && Engine.time - entered >= 1 - 1e-5 && !GetBool (state)) {
				state = controller.states [0] [0];
				entered += 1;
			}
			return state;
		}

		public void Play (string stateName) {
			if (Current () != stateName) {
				state = stateName;
				entered = Engine.time;
				Engine.Swing (transform);
			}
		}
		public void SetBool (string name, bool value) {
			bools [name] = value;
			if (controller != null && value && controller.State (name) != null) {
				Play (name);
			} else if (controller != null && !value && Current () == name && controller.states.Count > 0) {
				Play (controller.states [0] [0]);
			}
		}
		public bool GetBool (string name) { return bools [name] is bool && (bool) bools [name]; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			string[] found = controller == null ? null : controller.State (Current ());
			// normalizedTime here is seconds since the state began, whereas in Unity it is a
			// fraction of the clip. With every state one second long the two agree.
			return new AnimatorStateInfo { name = state, tag = found == null ? "" : found [1], normalizedTime = (float) (Engine.time - entered) };
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) { }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Material : Object { }

	public class Sprite : Object { }

	public class SkinnedMeshRenderer : Component {
		public Material[] materials = new Material[0];
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = "";
	}
}
