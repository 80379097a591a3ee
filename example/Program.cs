// The start: does the Unity player's part. It registers the scenes, built in code with the objects
// and fields the scripts look up (art and sounds are blank objects), loads the main menu and plays
// one session with a fixed sequence of touches standing for a player.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

class Program {
	/// <summary>
	/// Prefabs made once in Main and shared by every build of level1. Their component fields are
	/// set here so that any copy taken with Instantiate starts with the same values.
	/// </summary>
	static GameObject animal, path, effect;
	/// <summary>
	/// All three forms share this controller. The stub Animator treats the first state added as its
	/// default, so idle is added before Attacking.
	/// </summary>
	static RuntimeAnimatorController fightAnimator = new RuntimeAnimatorController ();
	/// <summary>
	/// Each of these is set by a scene builder when its scene loads, so Main can reach the scripts
	/// after the load. Play clears missions once it has logged the mission text.
	/// </summary>
	static LevelSelection1 tiles;
	static LevelStart levelStart;
	static GameDialogs dialogs;
	static Missions missions;

	static void Main () {
		fightAnimator.AddState ("idle", "idle");
		// Attacking carries the tag Action, which GetCurrentAnimatorStateInfo reports while that
		// state plays.
		fightAnimator.AddState ("Attacking", "Action");
		animal = Engine.Prefab ("Deer");
		animal.tag = "animal";
		animal.AddComponent<Collider> ();
		animal.AddComponent<Animator> ();
		animal.AddComponent<SWS.splineMove> ().speed = 1;
		effect = Engine.Prefab ("Effect");
		effect.AddComponent<destroyAnimal> ().destroyTime = 1;
		AnimalController deer = animal.AddComponent<AnimalController> ();
		deer.lives = 5;
		deer.dieEffect = effect;
		path = Engine.Prefab ("Path");
		path.AddComponent<SWS.PathManager> ();
		// A path's waypoints are its children in child order, and the stub splineMove wraps back
		// to the first. At speed 1 a lap of this triangle takes about 20.5 s (6 + 6 + √72).
		Make ("Waypoint", path, new Vector3 (0, 0, 0));
		Make ("Waypoint", path, new Vector3 (6, 0, 0));
		Make ("Waypoint", path, new Vector3 (6, 0, 6));

		// Build-list indices follow the order of AddScene, so menu is 0 and is what LoadLevel(0)
		// opens. The other scenes are found by name, and a name never added only logs an error.
		Engine.AddScene ("menu", Menu);
		Engine.AddScene ("selection", () => { });  // the machine selection, not played here
		Engine.AddScene ("levels", Levels);
		Engine.AddScene ("level1", Level1);

		// This only queues the load: the menu's builder runs at the end of the first Step inside
		// Play.
		Application.LoadLevel (0);
		Play (0.1f);
		// The click lasts for the next Step only. In that frame mouse button 0 reads as down at
		// (0,0,0), where the play touch sits straight ahead of the camera.
		Engine.Click (0, 0);  // play
		Play (1);
		tiles.button (1);  // the first tile
		Play (1);
		levelStart.skip ();
		Play (8);
		dialogs.Play ();
		Play (1);
		// The Text was put on TimeController's AnimalKilled by Level1. It is compared each frame
		// so that only changes are logged.
		Text eaten = dialogs.GetComponent<TimeController> ().AnimalKilled.GetComponent<Text> ();
		string shown = eaten.text;
		// The loop runs at most 20000 frames, which is 400 s of game time at 0.02 s a frame and
		// time scale 1. It ends early once the success dialog is active.
		for (int frame = 0; frame < 20000 && !dialogs.success.activeSelf; frame++) {
			// This is read every frame, so the loop follows whatever object dialogs.fighter holds
			// at that moment.
			Transform player = dialogs.fighter.transform;
			// Picks the nearest object tagged animal, or null when there is none. With null, the
			// way is zero and the player stands still.
			GameObject prey = GameObject.FindGameObjectsWithTag ("animal").OrderBy (a => Vector3.Distance (a.transform.position, player.position)).FirstOrDefault ();
			Vector3 way = prey == null ? Vector3.zero : prey.transform.position - player.position;
			// Height is dropped because JoystickEvent moves only on the ground plane, and the
			// range test below then ignores height as well.
			way.y = 0;
			// The punch is on before the fist reaches the prey: a hit counts only in the punch's cycle.
			if (prey != null && way.magnitude < 2) {
				player.Find ("rightHand").GetComponent<FightController> ().Punch (false);
			}
			// Example: prey 3 units right and 4 ahead gives a way of length 5 and axes 0.6 and
			// 0.8. JoystickEvent at speed 5 then moves the player 0.1 units toward it in each 0.02
			// s frame. Within 0.5 units both axes are zero and the player stops.
			way = way.magnitude > 0.5f ? way.normalized : Vector3.zero;
			// Axes stay in Input until they are set again. They are set before Step so that this
			// frame's Update reads them.
			Engine.SetAxis ("Horizontal", way.x);
			Engine.SetAxis ("Vertical", way.z);
			Engine.Step ();
			if (eaten.text != shown) {
				shown = eaten.text;
				Debug.Log ("Animals eaten: " + shown);
			}
		}
		Debug.Log (dialogs.success.activeSelf ? "Dialog: success" : "Dialog: none");
		// PlayerPrefs gives 0 for a key that was never set.
		Debug.Log ("myCash " + PlayerPrefs.GetInt ("myCash") + ", LevelOpen " + PlayerPrefs.GetInt ("LevelOpen"));
	}

	// Runs the frames of that many seconds, saying which scene loads and what the mission text is.
	static void Play (float seconds) {
		// Frames are counted by frameTime, not by game time, so a time scale of zero still lets
		// them run. The scene name is read before each Step because a queued load happens at the
		// end of a Step.
		for (float t = 0; t < seconds; t += Engine.frameTime) {
			string scene = Application.loadedLevelName;
			Engine.Step ();
			if (scene != Application.loadedLevelName) {
				Debug.Log ("Scene loaded: " + Application.loadedLevel + " " + Application.loadedLevelName);
			}
		}
		// The text is logged once, since clearing missions stops later calls from repeating it.
		// missions is null until level1 is built.
		if (missions != null && missions.isMissionTyping) {
			Debug.Log ("Mission: " + missions.missionText.GetComponent<Text> ().text);
			missions = null;
		}
	}

	/// <summary>
	/// The position is set after parenting, so it is relative to the parent; with no parent it is
	/// the world position.
	/// </summary>
	static GameObject Make (string name, GameObject parent, Vector3 position) {
		GameObject made = new GameObject (name);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		made.transform.localPosition = position;
		return made;
	}

	static GameObject Panel (string name, bool active) {
		GameObject panel = Make (name, null, Vector3.zero);
		panel.AddComponent<Image> ();
		panel.SetActive (active);
		return panel;
	}

	static GameObject Camera () {
		GameObject camera = Make ("Main Camera", null, Vector3.zero);
		// Camera.main finds the camera by this tag.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return camera;
	}

	// A touch object: a collider seen by the camera at screen point (x, 0).
	static GameObject Touch (string name, GameObject camera, float x) {
		// A z of 5 puts the touch in front of a camera at the origin. The stub ray for a click at
		// (x, 0) starts x units to the side and runs forward, which is why the menu touches sit at
		// 0, 2 and 4.
		GameObject touch = Make (name, camera, new Vector3 (x, 0, 5));
		touch.AddComponent<Collider> ();
		touch.AddComponent<SpriteRenderer> ();
		return touch;
	}

	static void Menu () {
		GameObject camera = Camera ();
		MainMenuButtonScript menu = camera.AddComponent<MainMenuButtonScript> ();
		menu.playButton = Touch ("play", camera, 0);
		menu.moreButton = Touch ("more", camera, 2);
		menu.exitButton = Touch ("exit", camera, 4);
	}

	static void Levels () {
		Camera ();
		tiles = Make ("LevelSelection", null, Vector3.zero).AddComponent<LevelSelection1> ();
		tiles.gameObject.AddComponent<AudioSource> ();
		// Fifteen tiles, each with a disabled Button and a lock child at its centre; the loading
		// panel starts hidden.
		tiles.levels = new GameObject[15];
		for (int i = 0; i < tiles.levels.Length; i++) {
			tiles.levels [i] = Panel ("tile" + (i + 1), true);
			tiles.levels [i].AddComponent<Button> ().enabled = false;
			Make ("lock", tiles.levels [i], Vector3.zero);
		}
		tiles.loading = Panel ("loading", false);
		tiles.loading.AddComponent<RectTransform> ();
		tiles.loading.AddComponent<loadingbar> ();
	}

	static void Level1 () {
		GameObject manager = Make ("GameManager", null, Vector3.zero);
		manager.AddComponent<PlayerHealthSystem> ();
		manager.AddComponent<ScoreMeter> ();
		manager.AddComponent<PoliceSpawner> ().Police = new GameObject[0];
		EnemySpawner enemies = manager.AddComponent<EnemySpawner> ();
		// Disabled, so the engine still runs its Awake but never its Start. No wave is spawned
		// unless reSpawnEnemies is called.
		enemies.enabled = false;
		AnimalSpawner animals = manager.AddComponent<AnimalSpawner> ();
		animals.animals = new GameObject[] { animal };
		animals.Paths = new SWS.PathManager[] { path.GetComponent<SWS.PathManager> () };
		animals.animalCount = 5;
		animals.spawnWait = 1;
		for (int i = 0; i < 4; i++) {
			// Four points at x = -12, -4, 4 and 12 (i × 8 − 12), each 25 units ahead, all carrying
			// the animal spawn tag.
			Make ("Animal point", null, new Vector3 (i * 8 - 12, 0, 25)).tag = "Animal spawn position";
		}
		// Only simpleboy starts active; the other two forms are built now and kept hidden.
		GameObject boy = Form ("simpleboy", true), wolfBoy = Form ("wolfboysimple", false), wolf = Form ("wolf", false);

		GameObject camera = Camera ();
		// Once it has a target, CameraFollow keeps the camera 5 units above and 10 behind it,
		// looking at it.
		camera.AddComponent<CameraFollow> ().offset = new Vector3 (0, 5, -10);
		JoystickEvent joystick = camera.AddComponent<JoystickEvent> ();
		joystick.person = boy;
		joystick.speed = 5;
		dialogs = camera.AddComponent<GameDialogs> ();
		dialogs.Cam = camera.GetComponent<Camera> ();
		dialogs.gameManager = manager;
		dialogs.fighter = dialogs.simpleBoy = boy;
		dialogs.wolfBoy = wolfBoy;
		dialogs.wolf = wolf;
		// The dialogs, buttons and panels: blank images, hidden until the game shows them.
		foreach (FieldInfo field in typeof (GameDialogs).GetFields ()) {
			if (field.FieldType == typeof (GameObject) && field.GetValue (dialogs) == null) {
				field.SetValue (dialogs, Panel (field.Name, false));
			}
		}
		Make ("statement", dialogs.failed, Vector3.zero).AddComponent<Text> ();
		dialogs.MD.SetActive (true);
		dialogs.MD.transform.localScale = new Vector3 (0, 0, 1);
		TimeController rules = camera.AddComponent<TimeController> ();
		rules.cam = dialogs.Cam;
		rules.maincamera = camera;
		rules.EnemyKilled = Panel ("EnemyKilled", true).AddComponent<RectTransform> ();
		rules.EnemyKilled.gameObject.AddComponent<Text> ();
		rules.AnimalKilled = Panel ("AnimalKilled", true).AddComponent<RectTransform> ();
		rules.AnimalKilled.gameObject.AddComponent<Text> ();

		missions = dialogs.MD.AddComponent<Missions> ();
		// Disabled so the engine never calls its Start. MD is also the object that levelStart
		// receives as Md2.
		missions.enabled = false;
		missions.audioSource = missions.gameObject.AddComponent<AudioSource> ();
		missions.missionText = Make ("missionText", dialogs.MD, Vector3.zero).AddComponent<RectTransform> ();
		missions.missionText.gameObject.AddComponent<Text> ();
		missions.missionText.gameObject.SetActive (false);
		levelStart = Make ("LevelStart", null, Vector3.zero).AddComponent<LevelStart> ();
		levelStart.Md = Panel ("Md", true);
		levelStart.Md2 = dialogs.MD;
		levelStart.btn_skip = Panel ("btn_skip", true);
		levelStart.levelNum = 1;
		levelStart.levelStartTime = 2;
	}

	// One of the player's three forms: an animator, the limbs that fight, child 2 for the camera.
	static GameObject Form (string name, bool active) {
		GameObject form = Make (name, null, Vector3.zero);
		form.tag = "Player";
		form.AddComponent<Animator> ().runtimeAnimatorController = fightAnimator;
		form.AddComponent<AudioSource> ();
		form.AddComponent<RadarSystem> ().enabled = false;
		// Child order matters: target is child 2, the child the comment above names for the
		// camera. The limbs are found by name below.
		string[] parts = { "leftHand", "body", "target", "rightHand", "foot", "skin" };
		foreach (string part in parts) {
			Make (part, form, new Vector3 (0, 0.5f, 0.3f)).AddComponent<SkinnedMeshRenderer> ();
		}
		PLayerFireController rifle = form.AddComponent<PLayerFireController> ();
		rifle.leftHand = form.transform.Find ("leftHand").gameObject;
		rifle.rightHand = form.transform.Find ("rightHand").gameObject;
		rifle.Foot = form.transform.Find ("foot").gameObject;
		// Each limb's collider starts disabled. Every limb's FightController knows all three limbs
		// of its own form and attacks the tag animal, which is the deer prefab's tag.
		foreach (GameObject limb in new GameObject[] { rifle.leftHand, rifle.rightHand, rifle.Foot }) {
			limb.AddComponent<CapsuleCollider> ().enabled = false;
			limb.AddComponent<AudioSource> ();
			FightController fight = limb.AddComponent<FightController> ();
			fight.Player = form;
			fight.leftHand = rifle.leftHand;
			fight.rightHand = rifle.rightHand;
			fight.foot = rifle.Foot;
			fight.byteEffect = effect;
			fight.attackTag = "animal";
		}
		PlayerDeath death = form.AddComponent<PlayerDeath> ();
		death.dieEffect = death.blood = effect;
		// Exactly one of the three flags is true, matching the name the form was built with.
		death.simpleBoy = name == "simpleboy";
		death.wolfBoy = name == "wolfboysimple";
		death.wolf = name == "wolf";
		form.SetActive (active);
		return form;
	}
}
