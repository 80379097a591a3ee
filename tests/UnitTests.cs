/*
 * Runs the game's unit, projectile, spawner, animal, chaser, walker, score-screen and scenery
 * behaviours in a stepped engine and asserts positions, counts, health and timing against fixed
 * numbers. Each test builds its own scene from tagged, positioned objects made by the small
 * helpers below, sets public fields and static counters, then advances time with Engine.Step or
 * Engine.Run before checking. Static state such as TimeController counters,
 * PlayerHealthSystem.bloodLife and FireController.behiendTheHouse carries across steps, so tests
 * set it before use.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 17 to 23: enemy units, ranged attacks, spawning, animals, chasers and walkers, the score
// screen and the scenery.
public class UnitTests : GameTest {
	/// <summary>
	/// Filled by Field so tests can read the player's life through the manager's
	/// PlayerHealthSystem.
	/// </summary>
	PlayerHealthSystem health;

	// GameManager, a camera and the player, the castle that units attack.
	GameObject Field () {
		GameObject manager = Make ("GameManager");
		health = manager.AddComponent<PlayerHealthSystem> ();
		manager.AddComponent<ScoreMeter> ();
		Camera ();
		GameObject player = Make ("simpleboy");
		player.tag = "Player";
		// The kill counters are static, so they are zeroed here; otherwise counts from an earlier
		// test would leak into the asserted totals.
		TimeController.enemyCounter = TimeController.policeCounter = 0;
		return player;
	}

	/// <summary>
	/// Builds an enemy-tagged Shooter at x with a NavMeshAgent that stops 2 units short, an
	/// Animator with an Attacking state and a Health/Healthbar child holding the Slider the first
	/// test reads; it targets Knight-tagged units and the Player-tagged castle.
	/// </summary>
	static Shooter Unit (string name, float x) {
		GameObject unit = Make (name, null, x, 0, 0);
		unit.tag = "Enemy";
		unit.AddComponent<NavMeshAgent> ().stoppingDistance = 2;
		unit.AddComponent<Animator> ().runtimeAnimatorController = Animator ("idle", "", "Attacking", "");
		Make ("Healthbar", Make ("Health", unit)).AddComponent<Slider> ();
		Shooter shooter = unit.AddComponent<Shooter> ();
		shooter.attackTag = "Knight";
		shooter.attackCastleTag = "Player";
		shooter.minAttackDistance = 30;
		shooter.castleStoppingDistance = 50;
		shooter.damage = 10;
		shooter.lives = 10;
		shooter.dieEffect = Engine.Prefab ("die");
		return shooter;
	}

	[Fact]
	public void AnEnemyAttacksThePlayerShowsItsHurtAndDiesCounted () {
		Field ();
		Shooter zombie = Unit ("zombie", 10);
		zombie.GetComponent<NavMeshAgent> ().speed = 8;
		Engine.Step ();
		// The health bar starts hidden while lives are still at their starting value.
		Assert.False (zombie.transform.Find ("Health").gameObject.activeSelf);
		// With behiendTheHouse set, the zombie reaches and hits the player but life stays at 1.
		FireController.behiendTheHouse = true;
		Engine.Run (1.5f);
		// Starting at x = 10 and stopping 2 units from the player at 0, the zombie ends at x = 2.
		Assert.Equal (2, zombie.transform.position.x, 3);
		Assert.True (zombie.isPlayerHitted && zombie.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Attacking"));
		Assert.Equal (1, health.Life);
		FireController.behiendTheHouse = false;
		Engine.Run (2);
		// Once behiendTheHouse is cleared, two seconds of attacks take life from 1 to 0.9.
		Assert.Equal (0.9f, health.Life, 2);
		zombie.lives = 5;
		Engine.Step ();
		Assert.True (zombie.transform.Find ("Health").gameObject.activeSelf);
		// Dropping lives from 10 to 5 shows the bar, and the slider mirrors the remaining lives.
		Assert.Equal (5, zombie.gameObject.GetComponentInChildren<Slider> ().value);
		zombie.lives = 0.5f;
		Engine.Step ();
		Assert.True (zombie == null);
		Assert.Equal (1, TimeController.enemyCounter);
		// The die effect is spawned at the zombie's last position, x = 2, under GameManager.
		Near (new Vector3 (2, 0, 0), GameObject.Find ("GameManager").transform.Find ("die(Clone)").position);
	}

	[Fact]
	public void PoliceSpareTheWolfBoyAndTheirDeathIsAPoliceKill () {
		GameObject player = Field ();
		player.name = "wolfboysimple";
		Shooter police = Unit ("Police", 10);
		police.amIPolice = true;
		Engine.Run (1);
		// While the player is named wolfboysimple the police unit stays at its spawn x = 10.
		Assert.Equal (10, police.transform.position.x, 3);
		player.name = "simpleboy";
		Engine.Run (4);
		Assert.True (health.Life < 1);
		police.lives = 0;
		Engine.Step ();
		Assert.Equal (1, TimeController.policeCounter);
		// A police death raises only policeCounter, not enemyCounter.
		Assert.Equal (0, TimeController.enemyCounter);
	}

	[Fact]
	public void HelpersFollowThePlayerAndUnitsDrainTheNearestTarget () {
		Field ();
		// The (Clone) suffix in the name is what makes the later ScoreMeter.India check pass.
		Shooter helper = Unit ("India(Clone)", 40);
		helper.tag = "Knight";
		helper.amIPlayerHelper = true;
		helper.attackTag = "none";
		helper.lives = 100;
		Shooter zombie = Unit ("zombie", 60);
		// With zero castle stopping distance the zombie closes in on the nearest target rather
		// than halting 50 units out.
		zombie.castleStoppingDistance = 0;
		zombie.GetComponent<NavMeshAgent> ().speed = 20;
		Engine.Run (5);
		Assert.Equal (2, helper.transform.position.x, 3);
		// The helper follows to 2 units from the player and the zombie stops 2 units from the
		// helper, at x = 4.
		Assert.Equal (4, zombie.transform.position.x, 3);
		Assert.True (helper.lives < 100);
		zombie.lives = 0;
		helper.lives = 0;
		Engine.Step ();
		Assert.Equal (1, TimeController.enemyCounter);
		// The helper's death is scored for India, and only the zombie adds to enemyCounter.
		Assert.Equal (1, ScoreMeter.India);
	}

	[Fact]
	public void AUnitFiresOncePerFireRateAtTheEndOfItsAttackLoop () {
		GameObject archer = Make ("archer");
		archer.AddComponent<Animator> ().runtimeAnimatorController = Animator ("idle", "", "Attacking", "");
		archer.GetComponent<Animator> ().SetBool ("Attacking", true);
		Shooter shooter = archer.AddComponent<Shooter> ();
		// The Shooter only supplies currentTarget; disabling it keeps its own update from moving
		// or retargeting the archer.
		shooter.enabled = false;
		shooter.currentTarget = Make ("target", null, 0, 0, 10).transform;
		FireController fire = archer.AddComponent<FireController> ();
		fire.fireRate = 2;
		fire.arrowSpawner = Make ("spawner", archer, 0, 1, 0).transform;
		fire.arrow = Engine.Prefab ("arrow");
		fire.arrow.tag = "arrow";
		fire.arrow.AddComponent<Rigidbody> ();
		fire.arrow.AddComponent<Arrow> ();
		fire.animationArrow = Engine.Prefab ("flash");
		fire.animationArrow.AddComponent<bulletCollision> ();
		// With fireRate 2 and Attacking already true, nothing fires in the first 0.9 s and the
		// first arrow appears by 1.0 s.
		Engine.Run (0.9f);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("arrow"));
		Engine.Run (0.1f);
		GameObject arrow = GameObject.FindWithTag ("arrow");
		Assert.Equal (archer, arrow.GetComponent<Arrow> ().arrowOwner);
		Assert.Equal (archer, GameObject.Find ("flash(Clone)").GetComponent<bulletCollision> ().arrowOwner);
		// The arrow leaves the spawner at height 1 toward the target at z = 10, with the asserted
		// launch velocity (0, 2.4, 21).
		Near (new Vector3 (0, 2.4f, 21), arrow.GetComponent<Rigidbody> ().velocity);
		Engine.Run (1.5f);
		// At 2.4 s only one arrow exists; the second has appeared by 3.0 s.
		Assert.Single (GameObject.FindGameObjectsWithTag ("arrow"));
		Engine.Run (0.6f);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("arrow").Length);
	}

	/// <summary>
	/// Makes a collider at x with the given tag, for trigger and collision tests.
	/// </summary>
	static GameObject Thing (string name, string tag, float x) {
		GameObject thing = Make (name, null, x, 0, 0);
		thing.tag = tag;
		thing.AddComponent<Collider> ();
		return thing;
	}

	[Fact]
	public void ArrowsStickToOthersVanishOnTheGroundAndBulletsShakeTheCamera () {
		GameObject owner = Thing ("owner", "Enemy", 0), knight = Thing ("knight", "Knight", 5);
		Thing ("ground", "Battle ground", 20);
		// The first arrow sits just left of the owner and is pushed toward the knight at x = 5;
		// the second starts on the ground at x = 20.
		Arrow[] arrows = { Make ("arrow", null, -0.5f, 0, 0).AddComponent<Arrow> (), Make ("arrow", null, 20, 0, 0).AddComponent<Arrow> () };
		foreach (Arrow arrow in arrows) {
			arrow.arrowOwner = owner;
			arrow.gameObject.AddComponent<Collider> ().isTrigger = true;
			arrow.gameObject.AddComponent<Rigidbody> ();
		}
		arrows [0].GetComponent<Rigidbody> ().velocity = new Vector3 (50, 0, 0);
		GameObject camera = Camera ();
		camera.AddComponent<CameraShake> ();
		Thing ("bullet", "Untagged", -5).AddComponent<bulletCollision> ().arrowOwner = owner;
		GameObject.Find ("bullet").GetComponent<Collider> ().isTrigger = true;
		Thing ("player", "Player", -5);
		Engine.Step ();
		// The bullet overlapping the player on the first step moves the camera to z = 0.5.
		Assert.Equal (0.5f, camera.transform.position.z, 3);
		// The arrow on the ground is removed at once, while the one overlapping its own owner is
		// not attached to it.
		Assert.True (arrows [1] == null && arrows [0].transform.parent == null);
		Engine.Run (0.1f);
		Assert.Equal (knight.transform, arrows [0].transform.parent);
		Assert.True (arrows [0].GetComponent<Rigidbody> ().isKinematic);
		// After hitting the knight, the arrow is parented to it, made kinematic and stopped.
		Assert.Equal (Vector3.zero, arrows [0].GetComponent<Rigidbody> ().velocity);
		Assert.Null (GameObject.Find ("bullet"));
	}

	[Fact]
	public void ReturnFiresTheTankAtMostEveryHalfSecond () {
		GameObject tank = Make ("tank");
		EnemybulletShooter gun = tank.AddComponent<EnemybulletShooter> ();
		gun.spawner = Make ("spawner", tank, 0, 0, 2).transform;
		gun.bullet = Engine.Prefab ("shell").transform;
		gun.bullet.tag = "shell";
		gun.bullet.gameObject.AddComponent<Rigidbody> ();
		// A first step before the loop, so the key presses start from a running component.
		Engine.Step ();
		for (int i = 0; i < 60; i++) {
			Engine.KeyDown (KeyCode.Return);
			Engine.Step ();
			// Return is pressed on every step, yet the first shell appears only on the 26th
			// pressed step and the second 26 steps later, at i = 51.
			Assert.Equal (i < 25 ? 0 : i < 51 ? 1 : 2, GameObject.FindGameObjectsWithTag ("shell").Length);
		}
		// The shell is launched along the spawner's forward at speed 100.
		Near (new Vector3 (0, 0, 100), GameObject.FindWithTag ("shell").GetComponent<Rigidbody> ().velocity);
	}

	static Transform[] Points (string tag, params float[] xs) {
		// Makes one tagged point per x on the x axis and returns their transforms.
		return xs.Select (x => { GameObject point = Make ("point", null, x, 0, 0); point.tag = tag; return point.transform; }).ToArray ();
	}

	[Fact]
	public void AnimalsSpawnAwayFromThePlayerOnACopyOfThePathAndComeAgain () {
		GameObject deer = Engine.Prefab ("deer");
		deer.tag = "animal";
		deer.AddComponent<SWS.splineMove> ().speed = 1;
		GameObject path = Engine.Prefab ("path");
		Make ("waypoint", path, 0, 0, 10);
		// The player stays at the origin, so the point at 5 is the one next to it; the first deer
		// is asserted at 50.
		Points ("Animal spawn position", 5, 50, 100);
		AnimalSpawner spawner = Make ("GameManager").AddComponent<AnimalSpawner> ();
		spawner.Player = Make ("boy");
		spawner.animals = new GameObject[] { deer };
		spawner.Paths = new SWS.PathManager[] { path.AddComponent<SWS.PathManager> () };
		spawner.animalCount = 2;
		spawner.spawnWait = 1;
		Engine.Run (0.04f);
		GameObject first = GameObject.Find ("deer(Clone)");
		Near (new Vector3 (50, 0, 0), first.transform.position);
		// The path is copied and moved to the spawn point rather than used in place.
		Near (new Vector3 (50, 0, 0), first.GetComponent<SWS.splineMove> ().pathContainer.transform.position);
		Engine.Run (1);
		// At speed 1 the deer has moved one unit toward the waypoint 10 units ahead on the copied
		// path.
		Near (new Vector3 (50, 0, 1), first.transform.position);
		Assert.Equal (2, GameObject.Find ("Animals").transform.childCount);
		Engine.Run (1.1f);
		// With spawnWait 1 the Animals holder's child count goes from 2 to 4 over the next 1.1 s.
		Assert.Equal (4, GameObject.Find ("Animals").transform.childCount);
		foreach (GameObject animal in GameObject.FindGameObjectsWithTag ("animal")) {
			Object.Destroy (animal);
		}
		Engine.Run (6);
		// After every animal is destroyed, spawning continues and five are present six seconds
		// later.
		Assert.Equal (5, GameObject.FindGameObjectsWithTag ("animal").Length);
	}

	[Fact]
	public void ARandomSpawnPointCanBeTheLast () {
		GameObject manager = Make ("GameManager");
		Points ("Police spawn position", 50, 100);
		Points ("Animal spawn position", 50, 100);
		PoliceSpawner police = manager.AddComponent<PoliceSpawner> ();
		police.Police = new GameObject[] { Engine.Prefab ("Police") };
		police.policeCount = 20;
		AnimalSpawner animals = manager.AddComponent<AnimalSpawner> ();
		animals.animals = new GameObject[] { Engine.Prefab ("deer") };
		animals.animals [0].AddComponent<SWS.splineMove> ();
		animals.Paths = new SWS.PathManager[] { Engine.Prefab ("path").AddComponent<SWS.PathManager> () };
		animals.animalCount = 20;
		police.Player = animals.Player = Make ("boy");
		police.randomSpawnPositions = animals.randomSpawnPositions = true;
		Engine.Run (1);
		// Twenty random picks between two points; the assert needs at least one at the last point,
		// x = 100.
		Assert.Contains (GameObject.Find ("Police").GetComponentsInChildren<Transform> (), t => t.position.x == 100);
		Assert.Contains (GameObject.Find ("Animals").GetComponentsInChildren<SWS.splineMove> (), t => t.transform.position.x == 100);
	}

	[Fact]
	public void EnemiesAndHelpersSpawnAtTheirPointsInBiggerWaves () {
		GameObject manager = Make ("GameManager"), player = Make ("boy", null, 0, 0, 5);
		Points ("Enemy spawn position", 0, 60);
		Points ("Player spawn position", -10, -20);
		EnemySpawner enemies = manager.AddComponent<EnemySpawner> ();
		enemies.Player = player;
		enemies.Enemies = new GameObject[] { Engine.Prefab ("Zombie") };
		enemies.startEnemyCount = 2;
		enemies.extraEnemiesPerWave = 1;
		enemies.spawnWait = 1;
		PlayerSpawner helpers = manager.AddComponent<PlayerSpawner> ();
		helpers.Helpers = new GameObject[] { Engine.Prefab ("Knight") };
		helpers.helperCount = 2;
		helpers.spawnWait = 1;
		Engine.Run (1.5f);
		Transform spawned = GameObject.Find ("Enemies").transform;
		// The player stands at x = 0, so both first-wave enemies spawn at the far point, x = 60.
		Assert.True (spawned.childCount == 2 && spawned.GetChild (0).position.x == 60 && spawned.GetChild (1).position.x == 60);
		// Skip(1) drops the Helpers holder itself, since GetComponentsInChildren includes the
		// root; one helper is placed at each player spawn point in order.
		Assert.Equal (new float[] { -10, -20 }, GameObject.Find ("Helpers").GetComponentsInChildren<Transform> ().Skip (1).Select (t => t.position.x));
		player.transform.position = new Vector3 (60, 0, 5);
		// With the player now at x = 60, the next wave of 2 + 1 = 3 enemies uses the point at x =
		// 0.
		enemies.reSpawnEnemies (true);
		Engine.Run (3);
		Assert.Equal (5, spawned.childCount);
		// Skip(3) passes the holder and the two first-wave enemies, leaving the new wave.
		Assert.All (spawned.GetComponentsInChildren<Transform> ().Skip (3), t => Assert.Equal (0, t.position.x));
	}

	[Fact]
	public void AnEatenAnimalCountsFeedsAndLeavesAnEffectThatGoes () {
		Make ("GameManager");
		AnimalController deer = Make ("deer", null, 3, 0, 0).AddComponent<AnimalController> ();
		deer.lives = 1;
		deer.dieEffect = Engine.Prefab ("blood");
		deer.dieEffect.AddComponent<destroyAnimal> ().destroyTime = 1;
		destroy smoke = Make ("smoke").AddComponent<destroy> ();
		TimeController.animalCounter = 0;
		PlayerHealthSystem.bloodLife = 0.5f;
		Engine.Step ();
		deer.lives = 0;
		Engine.Step ();
		Assert.True (deer == null);
		Assert.Equal (1, TimeController.animalCounter);
		// Eating the deer adds 0.4 to bloodLife, from 0.5 to 0.9, and one to animalCounter.
		Assert.Equal (0.9f, PlayerHealthSystem.bloodLife, 4);
		Transform blood = GameObject.Find ("GameManager").transform.GetChild (0);
		Near (new Vector3 (3, 0, 0), blood.position);
		Engine.Run (0.95f);
		Assert.True (blood != null);
		Engine.Run (0.1f);
		// The blood effect lasts its destroyTime of 1 s, while the smoke object outlives it and is
		// gone about two seconds later.
		Assert.True (blood == null && smoke != null);
		Engine.Run (2);
		Assert.True (smoke == null);
	}

	[Fact]
	public void ChasersFollowFasterFromAfarAndAttackWithinStoppingDistance () {
		GameObject player = Make ("boy");
		FollowPlayer dog = Make ("dog", null, 150, 0, 0).AddComponent<FollowPlayer> ();
		dog.player = player;
		Tutorial zombie = Make ("zombie", null, 0, 0, 5).AddComponent<Tutorial> ();
		zombie.target = player;
		foreach (MonoBehaviour chaser in new MonoBehaviour[] { dog, zombie }) {
			chaser.gameObject.AddComponent<NavMeshAgent> ().stoppingDistance = 1;
			chaser.gameObject.AddComponent<Animator> ().runtimeAnimatorController = Animator ("idle", "", "Attacking", "");
		}
		Engine.Step ();
		// From 150 units away the dog runs at speed 20, dropping to 10 once it is closer after
		// three seconds.
		Assert.Equal (20, dog.GetComponent<NavMeshAgent> ().speed);
		Engine.Run (3);
		Assert.Equal (10, dog.GetComponent<NavMeshAgent> ().speed);
		// The zombie, starting 5 units from the player, is already within reach and attacking
		// while the dog is still closing in.
		Assert.True (zombie.GetComponent<Animator> ().GetBool ("Attacking"));
		Assert.False (dog.GetComponent<Animator> ().GetBool ("Attacking"));
		Engine.Run (10);
		Assert.True (dog.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Attacking"));
		player.transform.position = new Vector3 (0, 0, -50);
		Engine.Step ();
		// Moving the player 50 units away clears Attacking on both chasers.
		Assert.False (dog.GetComponent<Animator> ().GetBool ("Attacking") || zombie.GetComponent<Animator> ().GetBool ("Attacking"));
	}

	[Fact]
	public void AWalkerGoesToAndFroAlongItsPathAndStopsAtTheBoxEnd () {
		GameObject path = Make ("path");
		Make ("a", path);
		Make ("b", path, 2, 0, 0);
		CharacterMove walker = Make ("walker").AddComponent<Collider> ().gameObject.AddComponent<CharacterMove> ();
		walker.pathsGiven = path;
		walker.speed = 4;
		Engine.Run (1);
		// At speed 4 on the path from x = 0 to x = 2, the walker faces -x after 1 s and +x after
		// 1.3 s.
		Near (new Vector3 (-1, 0, 0), walker.transform.forward);
		Engine.Run (0.3f);
		Near (new Vector3 (1, 0, 0), walker.transform.forward);
		Make ("boxend", null, 4, 0, 0).AddComponent<Collider> ();
		Engine.Run (1);
		Assert.False (walker.gameObject.activeSelf);
		// The boxend collider deactivates the walker, which stops between x = 1.2 and 1.4.
		Assert.InRange (walker.transform.position.x, 1.2f, 1.4f);
	}

	[Fact]
	public void TheScoreScreenRanksTheKillersTotalsAndFreezesTime () {
		ScoreMeter meter = Make ("GameManager").AddComponent<ScoreMeter> ();
		Engine.Step ();
		// The asserted totals are China 3, India 1 and Pakistan 1 from this list.
		foreach (string killer in new string[] { "China(Clone)", "China(Clone)", "China(Clone)", "India(Clone)", "Pakistan", "China", "Nobody" }) {
			meter.addScore (killer);
		}
		ScoreScreen screen = Make ("screen").AddComponent<ScoreScreen> ();
		string[] countries = { "Pakistan", "China", "Rusia", "UK", "Srilanka", "India" };
		foreach (string country in countries) {
			// The Pakistan row's fields use the prefix Pak, so the field names are built from row
			// rather than country.
			string row = country == "Pakistan" ? "Pak" : country;
			RectTransform slider = Make (row + "Slider").AddComponent<RectTransform> ();
			slider.gameObject.AddComponent<Slider> ().maxValue = 10;
			// The screen's fields are set by reflection from name strings, so a renamed field
			// fails here with a null FieldInfo.
			typeof (ScoreScreen).GetField (country).SetValue (screen, Label<RectTransform> (country));
			typeof (ScoreScreen).GetField (row + "Slide").SetValue (screen, Make (row + "Slide"));
			typeof (ScoreScreen).GetField (row + "Slider").SetValue (screen, slider);
		}
		Engine.Step ();
		Assert.Equal ("3", screen.China.GetComponent<Text> ().text);
		Assert.Equal (1, screen.IndiaSlider.GetComponent<Slider> ().value);
		Assert.Equal ("1", screen.Pakistan.GetComponent<Text> ().text);
		Engine.Run (1);
		// After one second the China slide is at y = 15 and the India slide at y = -19.
		Assert.Equal (15, screen.ChinaSlide.transform.localPosition.y, 3);
		Assert.Equal (-19, screen.IndiaSlide.transform.localPosition.y, 3);
		Assert.Equal (1, Time.timeScale);
		Engine.Run (3.1f);
		// Time.timeScale is still 1 at one second and is 0 after a further 3.1 s.
		Assert.Equal (0, Time.timeScale);
		Assert.True (screen.RusiaSlide.transform.localPosition.y < 0);
	}

	[Fact]
	public void SceneryFallsToBulletsSpinsAndDrawsItsPath () {
		GameObject crate = Make ("crate");
		crate.AddComponent<Collider> ();
		crate.AddComponent<CollisionDetection> ();
		Make ("bullet", null, 0.5f, 0, 0).AddComponent<Collider> ().tag = "Bullet";
		cuberotatecamera cube = Make ("cube").AddComponent<cuberotatecamera> ();
		tyrerotate tyre = Make ("tyre").AddComponent<tyrerotate> ();
		GameObject path = Make ("path");
		path.AddComponent<PathShow> ();
		Make ("a", path, 0, 0, 0);
		Make ("b", path, 1, 0, 0);
		Make ("c", path, 1, 0, 1);
		Engine.Run (0.2f);
		// The cube's y angle reaches 8 degrees after 0.2 s.
		Near (new Vector3 (0, 8, 0), cube.transform.localEulerAngles);
		Near (new Vector3 (0, -1, 0), tyre.transform.forward);
		Engine.Run (0.6f);
		// The bullet touches the crate from the start, and the crate is removed between 0.8 and
		// 0.84 s.
		Assert.True (crate != null);
		Engine.Run (0.04f);
		Assert.True (crate == null);
		var lines = Engine.DrawGizmos ();
		// Three points a, b, c give two gizmo lines, ending at b (1, 0, 0) and c (1, 0, 1).
		Assert.Equal (2, lines.Count);
		Near (new Vector3 (1, 0, 0), lines [0] [1]);
		Near (new Vector3 (1, 0, 1), lines [1] [1]);
	}
}
