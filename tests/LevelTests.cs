/*
 * Drives level scenes through the engine clock and checks the game scripts' timing, dialogs, form
 * switching and win or fail rules. Tests load a scene index with a build action, most often one
 * that creates a fresh GameTest.Level into the shared level field, so that field always holds the
 * objects of the latest Load. They then advance time with Engine.Run or Engine.Step, call dialog
 * methods directly or click Touch colliders, and assert on active flags, transforms, texts,
 * PlayerPrefs and statics such as Time.timeScale and TimeController's counters. Scene index N + 2
 * is named levelN, so index 5 is level3.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 6 to 12: a level's start, mission text, Play, dialogs, end, form switching and rules.
public class LevelTests : GameTest {
	/// <summary>
	/// Assigned inside build actions, so it refers to the scene of the most recent Load; a later
	/// Load replaces it.
	/// </summary>
	Level level;

	/// <summary>
	/// Gives the panel a disabled Missions with its own AudioSource and a hidden missionText label,
	/// so a test can see when the game enables it and what it types.
	/// </summary>
	static Missions Mission (GameObject panel) {
		Missions missions = panel.AddComponent<Missions> ();
		missions.enabled = false;
		missions.audioSource = panel.AddComponent<AudioSource> ();
		missions.missionText = Label<RectTransform> ("missionText");
		missions.missionText.gameObject.SetActive (false);
		return missions;
	}

	/// <summary>
	/// Builds a Level plus a LevelStart whose Md2 panel starts at zero x and y scale and carries a
	/// disabled Missions, so the scale-in and the mission start can be observed. start is captured
	/// by the closure and is set only once Load has run the build.
	/// </summary>
	LevelStart Start (int index, int levelNum) {
		LevelStart start = null;
		Load (index, () => {
			level = new Level ();
			start = Fill (Make ("LevelStart").AddComponent<LevelStart> ());
			start.levelNum = levelNum;
			// The first test's checks at 1.1 seconds fall just after this one-second start time.
			start.levelStartTime = 1;
			start.Md2.SetActive (true);
			start.Md2.transform.localScale = new Vector3 (0, 0, 1);
			start.btn_skip.SetActive (true);
			Mission (start.Md2);
		});
		return start;
	}

	/// <summary>
	/// With levelNum 2 the skip button is gone and the rules are on by 1.1 s, the rules are off
	/// again by 1.6 s while Missions is still disabled, and by 2.1 s Md2 is at full scale and
	/// Missions has been enabled.
	/// </summary>
	[Fact]
	public void LevelStartScalesTheMissionPanelInThenEnablesTheMission () {
		LevelStart start = Start (5, 2);
		Engine.Run (1.1f);
		Assert.False (start.btn_skip.activeSelf);
		Assert.True (level.rules.enabled);
		Engine.Run (0.5f);
		Assert.False (level.rules.enabled);
		Assert.False (start.Md2.GetComponent<Missions> ().enabled);
		Engine.Run (0.5f);
		Near (Vector3.one, start.Md2.transform.localScale);
		Assert.True (start.Md2.GetComponent<Missions> ().enabled);
	}

	/// <summary>
	/// Index 3 is level1: Md slides from x = -800 to the centre by 2.7 s and Missions stays
	/// disabled for that level.
	/// </summary>
	[Fact]
	public void LevelStartOfLevelOneSlidesMdInAndSkipDoesItAtOnce () {
		LevelStart start = Start (3, 1);
		start.Md.SetActive (true);
		start.Md.transform.localPosition = new Vector3 (-800, 0, 0);
		Engine.Run (2.7f);
		Assert.Equal (Vector3.zero, start.Md.transform.localPosition);
		Assert.False (start.Md2.GetComponent<Missions> ().enabled);

		// A new Load replaces the scene and the level field; calling skip at once hides the skip
		// button and enables Missions within 0.6 s, and the rules follow by 2.6 s.
		start = Start (5, 2);
		start.skip ();
		Engine.Run (0.6f);
		Assert.False (start.btn_skip.activeSelf);
		Assert.True (start.Md2.GetComponent<Missions> ().enabled);
		Engine.Run (2);
		Assert.True (level.rules.enabled);
	}

	/// <summary>
	/// The dialogs chain: skip1 moves dailauge1 out to x = -810 and brings dialauge2 from 810 to 0
	/// within 2.4 s; skip2 moves dialauge2 out to -810, and MD finishes scaling in between 2.2 and
	/// 2.4 s, with Missions enabled only at the end.
	/// </summary>
	[Fact]
	public void DialogSkipsSlideTheDialogsOnThenScaleTheMissionIn () {
		Load (5, () => level = new Level ());
		GameDialogs d = level.dialogs;
		foreach (GameObject panel in new GameObject[] { d.dailauge1, d.dialauge2, d.MD }) {
			panel.SetActive (true);
		}
		d.dialauge2.transform.localPosition = new Vector3 (810, 0, 0);
		d.MD.transform.localScale = new Vector3 (0, 0, 1);
		Mission (d.MD);
		d.skip1 ();
		Engine.Run (2.4f);
		Near (new Vector3 (-810, 0, 0), d.dailauge1.transform.localPosition);
		Near (Vector3.zero, d.dialauge2.transform.localPosition);
		d.skip2 ();
		Engine.Run (2.2f);
		Near (new Vector3 (-810, 0, 0), d.dialauge2.transform.localPosition);
		Assert.False (d.MD.GetComponent<Missions> ().enabled);
		Engine.Run (0.2f);
		Near (Vector3.one, d.MD.transform.localScale);
		Assert.True (d.MD.GetComponent<Missions> ().enabled);
	}

	/// <summary>
	/// At level 15 the camera target switches to man, given through target6, by 2.1 s; by 5.1 s man
	/// is destroyed and a boy prefab clone stands at man's old position (3, 0, 0).
	/// </summary>
	[Fact]
	public void CutScenesSwapBoyAndMan () {
		LevelStart start = Start (17, 15);
		start.boy = Engine.Prefab ("boy");
		start.man = Make ("man", null, 3, 0, 0);
		level.camera.GetComponent<CameraFollow> ().target6 = start.man.transform;
		Engine.Run (2.1f);
		Assert.Equal (start.man.transform, level.camera.GetComponent<CameraFollow> ().target);
		Engine.Run (3);
		Assert.True (start.man == null);
		Assert.Equal (new Vector3 (3, 0, 0), GameObject.Find ("boy(Clone)").transform.position);

		// For levels 6, 13 and 15 a skip followed by Play leaves both boy and man in place after 7
		// s, and the camera follows the boy form's third child, the one Level.Form names target.
		foreach (int levelNum in new int[] { 6, 13, 15 }) {
			start = Start (levelNum + 2, levelNum);
			start.boy = Make ("boy");
			start.man = Make ("man");
			start.skip ();
			level.dialogs.Play ();
			Engine.Run (7);
			Assert.True (start.boy != null && start.man != null);
			Assert.Equal (level.boy.transform.GetChild (2), level.camera.GetComponent<CameraFollow> ().target);
		}
	}

	/// <summary>
	/// Index 4 is level2; the extra Step lets the newly enabled Missions start. The text is five
	/// characters in at 0.55 s, complete by 4.85 s, and hidden somewhere between 4.85 and 6.95 s.
	/// </summary>
	[Fact]
	public void MissionTypesTheLevelsTextThenHidesIt () {
		Missions missions = null;
		Load (4, () => missions = Mission (Make ("panel")));
		missions.enabled = true;
		Engine.Step ();
		Engine.Run (0.55f);
		Text label = missions.missionText.GetComponent<Text> ();
		Assert.Equal ("zombi", label.text);
		Engine.Run (4.3f);
		Assert.Equal ("zombies everywhere in the city, kill dead man.", label.text);
		Assert.True (label.gameObject.activeSelf);
		Engine.Run (2.1f);
		Assert.False (label.gameObject.activeSelf);
	}

	/// <summary>
	/// After the first message has run 7 s, StartMissionMessage types the second: complete by 4.3
	/// s, still shown at 8.8 s and hidden by 9.8 s.
	/// </summary>
	[Fact]
	public void SecondMissionTextStaysFiveSeconds () {
		Missions missions = null;
		Load (4, () => missions = Mission (Make ("panel")));
		missions.enabled = true;
		Engine.Step ();
		Engine.Run (7);
		missions.StartMissionMessage ();
		Engine.Run (4.3f);
		Text label = missions.missionText.GetComponent<Text> ();
		Assert.Equal ("Criminal is Breaking Out his Gang Members", label.text);
		Engine.Run (4.5f);
		Assert.True (label.gameObject.activeSelf);
		Engine.Run (1);
		Assert.False (label.gameObject.activeSelf);
	}

	/// <summary>
	/// Play is expected to show the health bar, joystick and shoot button, hide MD, enable the
	/// enemy and player spawners, the rules and the boy's radar. After one Step the camera sits at
	/// the target child (0, 1, 0) plus the offset (0, 5, -10), i.e. (0, 6, -10).
	/// </summary>
	[Fact]
	public void PlayShowsTheFighterAndStartsTheLevel () {
		Load (5, () => level = new Level ());
		level.rules.enabled = false;
		level.dialogs.isServivalMode = true;
		// Level adds no PlayerSpawner, so one is added disabled to show that Play enables it.
		level.manager.AddComponent<PlayerSpawner> ().enabled = false;
		level.dialogs.MD.SetActive (true);
		level.dialogs.Play ();
		Engine.Step ();
		GameDialogs d = level.dialogs;
		Assert.True (d.heathBar.activeSelf && d.joyStick.activeSelf && d.btn_Shoot.activeSelf && !d.MD.activeSelf);
		Assert.True (level.manager.GetComponent<EnemySpawner> ().enabled && level.manager.GetComponent<PlayerSpawner> ().enabled);
		Assert.True (level.rules.enabled && level.boy.GetComponent<RadarSystem> ().enabled);
		Near (level.boy.transform.GetChild (2).position + new Vector3 (0, 5, -10), level.camera.transform.position);
	}

	/// <summary>
	/// Pause sets the time scale to 0 and hides the boy and shoot button; Btn_Resume undoes both.
	/// </summary>
	[Fact]
	public void DialogButtonsPauseResumeAndRefill () {
		Load (5, () => level = new Level ());
		GameDialogs d = level.dialogs;
		d.btn_Shoot.SetActive (true);
		d.Pause ();
		Assert.True (d.paused.activeSelf && d.allBG.activeSelf && !d.btn_Shoot.activeSelf && !level.boy.activeSelf);
		Assert.Equal (0, Time.timeScale);
		d.Btn_Resume ();
		Assert.True (!d.paused.activeSelf && d.btn_Shoot.activeSelf && level.boy.activeSelf);
		Assert.Equal (1, Time.timeScale);

		Touch ("Button_refill", level.camera, 0);
		level.manager.GetComponent<PlayerHealthSystem> ().Life = 0.3f;
		PlayerHealthSystem.bloodLife = 0.2f;
		// Time is stopped first to show that clicking the refill touch at (0, 0) also restarts it,
		// besides setting Life and bloodLife back to 1.
		Time.timeScale = 0;
		Engine.Click (0, 0);
		Engine.Run (0.04f);
		Assert.Equal (1, level.manager.GetComponent<PlayerHealthSystem> ().Life);
		Assert.Equal (1, PlayerHealthSystem.bloodLife);
		Assert.Equal (1, Time.timeScale);
	}

	/// <summary>
	/// Each touch is clicked in a freshly loaded index 5 and must load its paired index: restart 5,
	/// main 0, next 6, home 0, play 5. Only Button_next shows the loading panel.
	/// </summary>
	[Fact]
	public void DialogTouchesLoadTheirScenes () {
		string[] touches = { "Button_restart", "Button_main", "Button_next", "home", "play" };
		int[] scenes = { 5, 0, 6, 0, 5 };
		for (int i = 0; i < touches.Length; i++) {
			Load (5, () => level = new Level ());
			Touch (touches [i], level.camera, 0);
			// Rules are switched off so the checks after the loop, which run on the last touch,
			// play, show that it turns them back on.
			level.rules.enabled = false;
			Engine.Click (0, 0);
			Engine.Step ();
			Assert.Equal (scenes [i], Application.loadedLevel);
			Assert.Equal (i == 2, level.dialogs.loading.activeSelf);
		}
		Assert.True (level.rules.enabled && level.dialogs.btn_Shoot.activeSelf);
		Assert.Equal (level.boy.transform.GetChild (2), level.camera.GetComponent<CameraFollow> ().target);
		// Btn_Main, Btn_Restart and Btn_Next are each expected to set the muted AudioListener
		// volume back to 1.
		foreach (System.Action exit in new System.Action[] { level.dialogs.Btn_Main, level.dialogs.Btn_Restart, level.dialogs.Btn_Next }) {
			AudioListener.volume = 0;
			exit ();
			Assert.Equal (1, AudioListener.volume);
		}
		// The Step lets the requested loads run; index 6, the Btn_Next target, is the one left
		// loaded.
		Engine.Step ();
		Assert.Equal (6, Application.loadedLevel);
	}

	/// <summary>
	/// Index 6 is level4. Starting from LevelOpen 1, Dia_Success shows success, hides the boy and
	/// shoot button, logs an interstitial, pays 100 cash, sets LevelOpen to 5 and mutes audio. A
	/// second call with LevelOpen already 9 leaves it at 9 but pays again, reaching 200.
	/// </summary>
	[Fact]
	public void SuccessPaysRaisesLevelOpenAndMutes () {
		PlayerPrefs.SetInt ("LevelOpen", 1);
		Load (6, () => level = new Level ());
		string log = Log (() => level.dialogs.Dia_Success ());
		GameDialogs d = level.dialogs;
		Assert.True (d.success.activeSelf && d.allBG.activeSelf && !level.boy.activeSelf && !d.btn_Shoot.activeSelf);
		Assert.Contains ("GoogleMobileAdsDemoScript.ShowInterstitial: shown", log);
		Assert.Equal (100, PlayerPrefs.GetInt ("myCash"));
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Equal (0, AudioListener.volume);
		PlayerPrefs.SetInt ("LevelOpen", 9);
		d.Dia_Success ();
		Assert.Equal (9, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Equal (200, PlayerPrefs.GetInt ("myCash"));
	}

	/// <summary>
	/// Dia_Failed writes its message into the failed panel's first child; after all three dialogs
	/// TimeController.isGamePaused is set.
	/// </summary>
	[Fact]
	public void FailedGameOverAndTimesUpShowTheirDialogs () {
		Load (6, () => level = new Level ());
		GameDialogs d = level.dialogs;
		d.Dia_Failed ("Dog is Killed!");
		Assert.Equal ("Dog is Killed!", d.failed.transform.GetChild (0).GetComponent<Text> ().text);
		d.Dia_GameOver ();
		d.Dia_TimesUp ();
		Assert.True (d.failed.activeSelf && d.gameover.activeSelf && d.timesup.activeSelf && d.allBG.activeSelf);
		Assert.True (TimeController.isGamePaused);
	}

	/// <summary>
	/// Checks what a form switch must hand over: the form and its controls active, the dialogs'
	/// fighter and face sprite, the joystick person, the camera target (the form's third child) and
	/// the Player of all three spawners.
	/// </summary>
	void AssertForm (GameObject form, GameObject controls, Sprite face) {
		GameDialogs d = level.dialogs;
		Assert.True (form.activeSelf && controls.activeSelf && d.fighter == form);
		Assert.Equal (face, d.face.GetComponent<Image> ().sprite);
		Assert.Equal (form, level.camera.GetComponent<JoystickEvent> ().person);
		Assert.Equal (form.transform.GetChild (2), level.camera.GetComponent<CameraFollow> ().target);
		foreach (GameObject player in new GameObject[] { level.manager.GetComponent<EnemySpawner> ().Player, level.manager.GetComponent<PoliceSpawner> ().Player, level.manager.GetComponent<AnimalSpawner> ().Player }) {
			Assert.Equal (form, player);
		}
	}

	/// <summary>
	/// Distinct sprite instances let AssertForm tell the faces apart, and the boy at (1, 0, 2)
	/// shows whether the next form takes its position.
	/// </summary>
	void Forms () {
		Load (5, () => level = new Level ());
		level.dialogs.simpleImage = new Sprite ();
		level.dialogs.wBoyImage = new Sprite ();
		level.dialogs.wolfImage = new Sprite ();
		level.boy.transform.position = new Vector3 (1, 0, 2);
	}

	/// <summary>
	/// The wolf takes the boy's position and greys the wolf button; going back from a wolf at (4,
	/// 5, 0) puts the boy at (4, 0, 0), dropping y, and whitens the button; the wolf boy greys the
	/// shoot button.
	/// </summary>
	[Fact]
	public void FormButtonsSwitchTheForm () {
		Forms ();
		GameDialogs d = level.dialogs;
		d.TransfarmWolf ();
		AssertForm (level.wolf, d.wolfControlls, d.wolfImage);
		Assert.False (level.boy.activeSelf || d.simpleBoyControlls.activeSelf);
		Assert.Equal (new Vector3 (1, 0, 2), level.wolf.transform.position);
		Assert.Equal (Color.gray, d.btn_Wolf.GetComponent<Image> ().color);
		level.wolf.transform.position = new Vector3 (4, 5, 0);
		d.TransfarmSimple ();
		AssertForm (level.boy, d.simpleBoyControlls, d.simpleImage);
		Assert.Equal (new Vector3 (4, 0, 0), level.boy.transform.position);
		Assert.Equal (Color.white, d.btn_Wolf.GetComponent<Image> ().color);
		d.TransfarmWBoy ();
		AssertForm (level.wolfBoy, d.wolfBoyControlls, d.wBoyImage);
		Assert.Equal (Color.gray, d.btn_Shoot.GetComponent<Image> ().color);
	}

	/// <summary>
	/// Transfarm(true) steps boy, wolf boy, wolf, boy; Transfarm(false) goes from boy to wolf boy
	/// and from wolf boy back to boy.
	/// </summary>
	[Fact]
	public void TransfarmCyclesTheFormsAndHandsThemOn () {
		Forms ();
		GameDialogs d = level.dialogs;
		d.Transfarm (true);
		AssertForm (level.wolfBoy, d.wolfBoyControlls, d.wBoyImage);
		Assert.Equal (new Vector3 (1, 0, 2), level.wolfBoy.transform.position);
		d.Transfarm (true);
		AssertForm (level.wolf, d.wolfControlls, d.wolfImage);
		level.wolf.transform.position = new Vector3 (4, 5, 0);
		d.Transfarm (true);
		AssertForm (level.boy, d.simpleBoyControlls, d.simpleImage);
		Assert.Equal (new Vector3 (4, 0, 0), level.boy.transform.position);
		d.Transfarm (false);
		AssertForm (level.wolfBoy, d.wolfBoyControlls, d.wBoyImage);
		d.Transfarm (false);
		AssertForm (level.boy, d.simpleBoyControlls, d.simpleImage);
	}

	/// <summary>
	/// Index 3 is level1. With animalCounter 5, one Step hides the health bar and shows 5 kills;
	/// success opens between 2.4 and 2.6 s and stops time. Cash stays 100 even after time restarts
	/// and 2.4 s more pass, so no second payout is expected.
	/// </summary>
	[Fact]
	public void AnimalKillsCompleteLevelOne () {
		Load (3, () => level = new Level ());
		TimeController.animalCounter = 5;
		level.dialogs.heathBar.SetActive (true);
		Engine.Step ();
		Assert.False (level.dialogs.heathBar.activeSelf);
		Assert.Equal ("5", level.rules.AnimalKilled.GetComponent<Text> ().text);
		Engine.Run (2.4f);
		Assert.False (level.dialogs.success.activeSelf);
		Engine.Run (0.2f);
		Assert.True (level.dialogs.success.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Engine.Run (5);
		Assert.Equal (100, PlayerPrefs.GetInt ("myCash"));
		Time.timeScale = 1;
		Engine.Run (2.4f);
		Assert.Equal (100, PlayerPrefs.GetInt ("myCash"));
	}

	/// <summary>
	/// At index 4 (level2) a police kill fails the level with its message by 2.6 s; once hidden and
	/// with time restarted, the panel reopens between 2.4 and 2.6 s later.
	/// </summary>
	[Fact]
	public void PoliceKillAndDogKillFailTheLevel () {
		Load (4, () => level = new Level ());
		TimeController.policeCounter = 1;
		Engine.Run (2.6f);
		Assert.True (level.dialogs.failed.activeSelf);
		Assert.Equal ("Do Not kill the Police Man!", level.dialogs.failed.transform.GetChild (0).GetComponent<Text> ().text);
		level.dialogs.failed.SetActive (false);
		Time.timeScale = 1;
		Engine.Run (2.4f);
		Assert.False (level.dialogs.failed.activeSelf);
		Engine.Run (0.2f);
		Assert.True (level.dialogs.failed.activeSelf);

		// A crashed helicopter at level1 fails within 1.1 s, and the panel does not come back in
		// the next 1.1 s.
		Load (3, () => level = new Level ());
		TimeController.heliIsCrashed = true;
		Engine.Run (1.1f);
		Assert.True (level.dialogs.failed.activeSelf);
		level.dialogs.failed.SetActive (false);
		Engine.Run (1.1f);
		Assert.False (level.dialogs.failed.activeSelf);

		// isGamePaused is set beforehand to show that at index 22 (level20) it is cleared and a
		// police kill only adds to EnemyKilled.
		TimeController.isGamePaused = true;
		Load (22, () => level = new Level ());
		TimeController.policeCounter = 1;
		Engine.Run (2.6f);
		Assert.False (level.dialogs.failed.activeSelf || TimeController.isGamePaused);
		Assert.Equal ("1", level.rules.EnemyKilled.GetComponent<Text> ().text);

		// At index 8 (level6) the level fails with the dog message only once the
		// DummyPlayer-tagged dog is destroyed.
		Load (8, () => level = new Level ());
		Make ("dog").tag = "DummyPlayer";
		TimeController.enemyCounter = 3;
		Engine.Run (2.6f);
		Assert.False (level.dialogs.failed.activeSelf);
		Object.Destroy (GameObject.FindWithTag ("DummyPlayer"));
		Engine.Run (2.6f);
		Assert.Equal ("Dog is Killed!", level.dialogs.failed.transform.GetChild (0).GetComponent<Text> ().text);
	}

	/// <summary>
	/// Index 16 is level14. With enemyCounter 10, within 0.6 s the door turns to y = 350, the alert
	/// scales in and canJump is set; by 4.1 s the alert is back to zero size and Enemies holds two
	/// children, matching extraEnemiesPerWave for a single wave.
	/// </summary>
	[Fact]
	public void KillsStartOneWaveAndMoveTheDoorAndAlertOnce () {
		// Made before the build action so the closure can hand it to the spawner.
		GameObject zombie = Engine.Prefab ("Zombie");
		Load (16, () => {
			level = new Level ();
			Make ("point", null, 50, 0, 0).tag = "Enemy spawn position";
			EnemySpawner spawner = level.manager.GetComponent<EnemySpawner> ();
			spawner.Enemies = new GameObject[] { zombie };
			spawner.Player = level.boy;
			spawner.extraEnemiesPerWave = 2;
		});
		level.rules.alertDialoge.SetActive (true);
		level.rules.alertDialoge.transform.localScale = new Vector3 (0, 0, 1);
		level.rules.door.SetActive (true);
		TimeController.enemyCounter = 10;
		Engine.Run (0.6f);
		Near (new Vector3 (0, 350, 0), level.rules.door.transform.localEulerAngles);
		Near (Vector3.one, level.rules.alertDialoge.transform.localScale);
		Assert.True (level.rules.canJump);
		Engine.Run (3.5f);
		Near (new Vector3 (0, 0, 1), level.rules.alertDialoge.transform.localScale);
		Assert.Equal (2, GameObject.Find ("Enemies").transform.childCount);
	}

	/// <summary>
	/// Index 20 is level18, whose timer starts at 1000. Cut to 0.5 s, it opens no success during a
	/// paused second, then opens success within 0.6 s once unpaused, paying 100.
	/// </summary>
	[Fact]
	public void TheTimersEndOpensSuccess () {
		Load (20, () => level = new Level ());
		Assert.Equal (1000, level.rules.timeToCompleteLevel, 1);
		level.rules.timeToCompleteLevel = 0.5f;
		TimeController.isGamePaused = true;
		Engine.Run (1);
		Assert.False (level.dialogs.success.activeSelf);
		TimeController.isGamePaused = false;
		Engine.Run (0.6f);
		Assert.True (level.dialogs.success.activeSelf);
		Engine.Run (1);
		Assert.Equal (100, PlayerPrefs.GetInt ("myCash"));
	}
}
