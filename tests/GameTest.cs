using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the engine afresh with a build list of 23 scenes, index N + 2 named "levelN" as
// in the game; a test sets the build of the scenes it loads.
public class GameTest {
	protected Action[] builds = new Action[23];

	public GameTest () {
		Engine.Reset ();
		for (int i = 0; i < builds.Length; i++) {
			int index = i;
			Engine.AddScene ("level" + (i - 2), () => { if (builds [index] != null) builds [index] (); });
		}
	}

	// Loads the scene at that index, built by build, and runs its first frame.
	protected void Load (int index, Action build) {
		builds [index] = build;
		Application.LoadLevel (index);
		Engine.Step ();
		Engine.Step ();
	}

	protected static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject made = new GameObject (name);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		made.transform.localPosition = new Vector3 (x, y, z);
		return made;
	}

	// A touch object: a collider that a click at (x, y) hits through a camera at the origin.
	protected static GameObject Touch (string name, GameObject parent, float x, float y = 0) {
		GameObject touch = Make (name, parent, x, y, 5);
		touch.AddComponent<Collider> ();
		return touch;
	}

	protected static GameObject Camera () {
		GameObject camera = Make ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return camera;
	}

	protected static T Label<T> (string name) where T : Component, new () {
		GameObject label = Make (name);
		label.AddComponent<Text> ();
		return label.AddComponent<T> ();
	}

	// Sets every GameObject field the script leaves empty to an inactive object with an Image.
	protected static T Fill<T> (T script) {
		foreach (FieldInfo f in typeof (T).GetFields ()) {
			if (f.FieldType == typeof (GameObject) && f.GetValue (script) == null) {
				GameObject made = Make (f.Name);
				made.AddComponent<Image> ();
				made.SetActive (false);
				f.SetValue (script, made);
			}
		}
		return script;
	}

	protected static RuntimeAnimatorController Animator (params string[] statesAndTags) {
		RuntimeAnimatorController controller = new RuntimeAnimatorController ();
		for (int i = 0; i < statesAndTags.Length; i += 2) {
			controller.AddState (statesAndTags [i], statesAndTags [i + 1]);
		}
		return controller;
	}

	protected static void Near (Vector3 expected, Vector3 actual) {
		Assert.True (Vector3.Distance (expected, actual) < 1e-3f, expected + " expected, not " + actual);
	}

	protected static string Log (Action act) {
		TextWriter output = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			act ();
		} finally {
			Console.SetOut (output);
		}
		return log.ToString ();
	}

	// A level scene as the scripts look it up: GameManager with the health and spawners, the
	// MainCamera with the dialogs, rules, joystick and follow script, and the three forms.
	protected class Level {
		public GameObject manager, camera, boy, wolfBoy, wolf;
		public GameDialogs dialogs;
		public TimeController rules;

		public Level () {
			manager = Make ("GameManager");
			manager.AddComponent<PlayerHealthSystem> ();
			manager.AddComponent<ScoreMeter> ();
			manager.AddComponent<EnemySpawner> ().enabled = false;
			manager.AddComponent<PoliceSpawner> ().enabled = false;
			manager.AddComponent<AnimalSpawner> ().enabled = false;
			boy = Form ("simpleboy", true);
			wolfBoy = Form ("wolfboysimple", false);
			wolf = Form ("wolf", false);
			camera = Camera ();
			camera.AddComponent<CameraFollow> ().offset = new Vector3 (0, 5, -10);
			camera.AddComponent<JoystickEvent> ().person = boy;
			dialogs = camera.AddComponent<GameDialogs> ();
			dialogs.Cam = camera.GetComponent<Camera> ();
			dialogs.gameManager = manager;
			dialogs.fighter = dialogs.simpleBoy = boy;
			dialogs.wolfBoy = wolfBoy;
			dialogs.wolf = wolf;
			Make ("statement", Fill (dialogs).failed).AddComponent<Text> ();
			rules = Fill (camera.AddComponent<TimeController> ());
			rules.cam = dialogs.Cam;
			rules.maincamera = camera;
			rules.EnemyKilled = Label<RectTransform> ("EnemyKilled");
			rules.AnimalKilled = Label<RectTransform> ("AnimalKilled");
		}

		static GameObject Form (string name, bool active) {
			GameObject form = Make (name);
			form.tag = "Player";
			form.AddComponent<Animator> ().runtimeAnimatorController = Animator ("idle", "idle", "Attacking", "Action");
			form.AddComponent<RadarSystem> ().enabled = false;
			foreach (string part in new string[] { "leftHand", "body", "target", "rightHand", "foot", "skin" }) {
				Make (part, form, 0, 1, 0).AddComponent<SkinnedMeshRenderer> ();
			}
			form.SetActive (active);
			return form;
		}
	}
}
