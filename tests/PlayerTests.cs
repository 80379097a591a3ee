/*
 * Checks the player scripts: joystick movement with the camera follow, the health system and
 * PlayerDeath, melee through a FightController on each limb, and the rifle controller with its
 * bullets. Small tests build only the objects a script uses, while the death and rifle tests load
 * index 9 with a full Level and add scripts to its forms. Shooter and AnimalController objects act
 * as targets, and their lives field shows what each hit took.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 13 to 16: moving and the camera, the player's health, melee and the rifle.
public class PlayerTests : GameTest {
	/// <summary>
	/// Set by the latest Load's build action; only the death and rifle tests use it.
	/// </summary>
	Level level;

	// A unit that the player hits: a collider, an animator and a Shooter that is not running.
	static Shooter Zombie (float z, string tag = "Enemy") {
		GameObject zombie = Make ("zombie", null, 0, 0, z);
		zombie.tag = tag;
		zombie.AddComponent<Collider> ();
		zombie.AddComponent<AudioSource> ();
		zombie.AddComponent<Animator> ().runtimeAnimatorController = Animator ("idle", "", "Attacking", "");
		// Disabled so only the player's hits change its 20 lives; the animator states carry empty
		// tags.
		Shooter shooter = zombie.AddComponent<Shooter> ();
		shooter.enabled = false;
		shooter.lives = 20;
		return shooter;
	}

	/// <summary>
	/// At speed 4 a full Horizontal axis for one second moves the boy to (4, 0, 0) facing +x; the
	/// camera goes to the target child (4, 1, 0) plus the offset (0, 5, -10), i.e. (4, 6, -10),
	/// looking along (0, -5, 10).
	/// </summary>
	[Fact]
	public void JoystickMovesTheFormAndTheCameraFollowsItsTarget () {
		GameObject boy = Make ("boy"), camera = Camera ();
		Make ("target", boy, 0, 1, 0);
		CameraFollow follow = camera.AddComponent<CameraFollow> ();
		follow.offset = new Vector3 (0, 5, -10);
		follow.target2 = Make ("door view", null, 50, 0, 0).transform;
		JoystickEvent joystick = camera.AddComponent<JoystickEvent> ();
		joystick.person = boy;
		joystick.speed = 4;
		// Hands CameraFollow the child at (0, 1, 0) as what the camera aims at.
		camera.SendMessageUpwards ("SetTar", boy.transform.GetChild (0));
		Engine.Step ();
		Engine.SetAxis ("Horizontal", 1);
		Engine.Run (1);
		Near (new Vector3 (4, 0, 0), boy.transform.position);
		Near (new Vector3 (1, 0, 0), boy.transform.forward);
		Near (new Vector3 (4, 6, -10), camera.transform.position);
		Near (new Vector3 (0, -5, 10).normalized, camera.transform.forward);
		Engine.SetAxis ("Horizontal", 0);
		Engine.Run (1);
		Near (new Vector3 (4, 0, 0), boy.transform.position);
		// SetTar2 moves the camera to target2 at (50, 0, 0) plus the offset.
		camera.SendMessageUpwards ("SetTar2");
		Engine.Step ();
		Near (new Vector3 (50, 5, -10), camera.transform.position);
	}

	/// <summary>
	/// After one second bloodLife is down to 0.99 and the body child (index 1) has no materials.
	/// Life 0.6 swaps in newMaterials on the next Step; setting the static refillChecker makes the
	/// following Step clear it and restore Life and bloodLife to 1.
	/// </summary>
	[Fact]
	public void HungerFallsLowLifeSwapsTheBodyAndRefillRestores () {
		PlayerHealthSystem health = Make ("GameManager").AddComponent<PlayerHealthSystem> ();
		GameObject boy = Make ("boy");
		Make ("head", boy);
		Make ("body", boy).AddComponent<SkinnedMeshRenderer> ();
		PlayerDeath death = boy.AddComponent<PlayerDeath> ();
		death.simpleBoy = true;
		death.newMaterials = new Material[] { new Material () };
		Engine.Step ();
		Assert.Equal (1, health.Life);
		Engine.Run (1);
		Assert.Equal (0.99f, PlayerHealthSystem.bloodLife, 3);
		Assert.Empty (boy.transform.GetChild (1).GetComponent<SkinnedMeshRenderer> ().materials);
		health.Life = 0.6f;
		Engine.Step ();
		Assert.Same (death.newMaterials, boy.transform.GetChild (1).GetComponent<SkinnedMeshRenderer> ().materials);
		GameDialogs.refillChecker = true;
		Engine.Step ();
		Assert.False (GameDialogs.refillChecker);
		Assert.Equal (1, health.Life);
		Assert.Equal (1, PlayerHealthSystem.bloodLife);
	}

	/// <summary>
	/// Index 9 is level7. With the wolf active at (2, 0, 0), bloodLife 0 destroys the wolf but not
	/// the boy, opens game over, and puts die at the wolf's position and blood 3 above it, both
	/// under GameManager. The second half shows Life 0 alone destroys the boy.
	/// </summary>
	[Fact]
	public void EitherHealthAtZeroLeavesTheDeathEffectAndBlood () {
		Load (9, () => level = new Level ());
		PlayerDeath death = level.wolf.AddComponent<PlayerDeath> ();
		death.dieEffect = Engine.Prefab ("die");
		death.blood = Engine.Prefab ("blood");
		death.wolf = true;
		level.wolf.SetActive (true);
		level.wolf.transform.position = new Vector3 (2, 0, 0);
		PlayerHealthSystem.bloodLife = 0;
		Engine.Step ();
		Assert.True (level.wolf == null && level.boy != null && level.dialogs.gameover.activeSelf);
		Near (new Vector3 (2, 3, 0), level.manager.transform.Find ("blood(Clone)").position);
		Near (new Vector3 (2, 0, 0), level.manager.transform.Find ("die(Clone)").position);

		Load (9, () => level = new Level ());
		death = level.boy.AddComponent<PlayerDeath> ();
		death.dieEffect = death.blood = Engine.Prefab ("die");
		level.manager.GetComponent<PlayerHealthSystem> ().Life = 0;
		Engine.Step ();
		Assert.True (level.boy == null);
	}

	/// <summary>
	/// Each limb, 1.5 ahead of the player, gets a disabled CapsuleCollider and a FightController
	/// that knows all three limbs; the right hand's controller is returned. Attacking, Punch2 and
	/// Kick are tagged Action.
	/// </summary>
	FightController Fighter (string attackTag) {
		Make ("GameManager");
		GameObject player = Make ("boy");
		player.AddComponent<Animator> ().runtimeAnimatorController = Animator ("idle", "idle", "Attacking", "Action", "Punch2", "Action", "Kick", "Action");
		player.AddComponent<AudioSource> ();
		GameObject[] limbs = { Make ("rightHand", player, 0, 0, 1.5f), Make ("leftHand", player, 0, 0, 1.5f), Make ("foot", player, 0, 0, 1.5f) };
		foreach (GameObject limb in limbs) {
			limb.AddComponent<CapsuleCollider> ().enabled = false;
			limb.AddComponent<AudioSource> ();
			FightController fight = limb.AddComponent<FightController> ();
			fight.Player = player;
			fight.rightHand = limbs [0];
			fight.leftHand = limbs [1];
			fight.foot = limbs [2];
			fight.byteEffect = Engine.Prefab ("bite");
			fight.attackTag = attackTag;
		}
		return limbs [0].GetComponent<FightController> ();
	}

	/// <summary>
	/// The zombie at (0.5, 0, 2) is picked over the one at z = 10. An enabled hand alone does no
	/// damage; Punch turns the player toward the target and each punch takes 7 lives, 20 to 13 to
	/// 6, with one object added under GameManager; Kick switches to the foot and takes 7 more, to
	/// -1.
	/// </summary>
	[Fact]
	public void PunchAndKickHitTheNearestEnemy () {
		FightController fight = Fighter ("Enemy");
		Zombie (10);
		Shooter zombie = Zombie (2);
		zombie.transform.position = new Vector3 (0.5f, 0, 2);
		Engine.Step ();
		Assert.Equal (zombie.transform, fight.currentTarget);
		fight.rightHand.GetComponent<CapsuleCollider> ().enabled = true;
		Engine.Step ();
		Assert.Equal (20, zombie.lives);
		fight.Punch (false);
		Assert.True (fight.rightHand.GetComponent<CapsuleCollider> ().enabled && !fight.leftHand.GetComponent<CapsuleCollider> ().enabled);
		Near (new Vector3 (0.5f, -0.35f, 2).normalized, fight.Player.transform.forward);
		Engine.Step ();
		Assert.Equal (13, zombie.lives);
		Assert.True (zombie.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("React"));
		Assert.Equal (1, GameObject.Find ("GameManager").transform.childCount);
		Engine.Run (1.1f);
		fight.Punch (false);
		Engine.Step ();
		Assert.Equal (6, zombie.lives);
		fight.Kick ();
		Engine.Step ();
		Assert.True (fight.foot.GetComponent<CapsuleCollider> ().enabled && !fight.rightHand.GetComponent<CapsuleCollider> ().enabled);
		Assert.Equal (-1, zombie.lives);
		Engine.Run (1);
		// Moving the zombie away and back, then marking it attacking and as having hit, leaves its
		// lives at -1 and sets the player reacting.
		zombie.transform.position = new Vector3 (0.5f, 0, 3.5f);
		Engine.Step ();
		zombie.transform.position = new Vector3 (0.5f, 0, 2);
		zombie.GetComponent<Animator> ().SetBool ("Attacking", true);
		zombie.isPlayerHitted = true;
		Engine.Step ();
		Assert.Equal (-1, zombie.lives);
		Assert.True (fight.Player.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("React"));
	}

	/// <summary>
	/// The deer loses nothing while no Action state runs, then 5 lives, 12 to 7, from Punch2, which
	/// plays on the player.
	/// </summary>
	[Fact]
	public void AnAnimalLosesFiveAndNothingIsHitOutsideAnAction () {
		FightController fight = Fighter ("animal");
		GameObject deer = Make ("deer", null, 0, 0, 2);
		deer.tag = "animal";
		deer.AddComponent<Collider> ();
		deer.AddComponent<Animator> ();
		deer.AddComponent<AnimalController> ().lives = 12;
		fight.rightHand.GetComponent<CapsuleCollider> ().enabled = true;
		Engine.Step ();
		Assert.Equal (12, deer.GetComponent<AnimalController> ().lives);
		fight.Punch2 (false);
		Engine.Step ();
		Assert.Equal (7, deer.GetComponent<AnimalController> ().lives);
		Assert.True (fight.Player.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Punch2"));
	}

	/// <summary>
	/// The player stays idle while the rifle is picked and while the attacking zombie has not hit;
	/// only isPlayerHitted makes it React. The rifle flag is static, so it is cleared before the
	/// second check.
	/// </summary>
	[Fact]
	public void AnAttackingTargetThatHitMakesTheIdleUnarmedPlayerReact () {
		FightController fight = Fighter ("Enemy");
		Shooter zombie = Zombie (3);
		zombie.GetComponent<Animator> ().SetBool ("Attacking", true);
		PLayerFireController.isRiflePicked = true;
		Engine.Step ();
		Assert.True (fight.Player.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("idle"));
		PLayerFireController.isRiflePicked = false;
		Engine.Step ();
		Assert.True (fight.Player.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("idle"));
		zombie.isPlayerHitted = true;
		Engine.Step ();
		Assert.True (fight.Player.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("React"));
	}

	/// <summary>
	/// Arms the loaded boy: the limbs are the form's children 0, 3 and 4 (leftHand, rightHand,
	/// foot), bullets do 8 damage with spark as both hit particle and the rifle's ignition, and the
	/// spawner one unit ahead starts inactive.
	/// </summary>
	PLayerFireController Rifle () {
		Load (9, () => level = new Level ());
		GameObject boy = level.boy;
		boy.AddComponent<Collider> ().isTrigger = true;
		PLayerFireController rifle = Fill (boy.AddComponent<PLayerFireController> ());
		rifle.leftHand = boy.transform.GetChild (0).gameObject;
		rifle.rightHand = boy.transform.GetChild (3).gameObject;
		rifle.Foot = boy.transform.GetChild (4).gameObject;
		foreach (GameObject limb in new GameObject[] { rifle.leftHand, rifle.rightHand, rifle.Foot }) {
			limb.AddComponent<FightController> ().Player = boy;
			limb.GetComponent<FightController> ().attackTag = "Enemy";
		}
		rifle.bulletSpawner = Make ("spawner", boy, 0, 0, 1).transform;
		rifle.bulletSpawner.gameObject.SetActive (false);
		rifle.bullet = Engine.Prefab ("bullet");
		rifle.bullet.AddComponent<Collider> ().isTrigger = true;
		rifle.bullet.AddComponent<PlayerFire> ().damage = 8;
		rifle.bullet.GetComponent<PlayerFire> ().hitParticle = rifle.ignition = Engine.Prefab ("spark");
		rifle.rifleAnimator = Animator ("Pick", "");
		rifle.fightAnimator = Animator ("idle", "idle");
		return rifle;
	}

	/// <summary>
	/// Touching the Gun-tagged object destroys it and shows the back rifle and pick button.
	/// PickRifle switches to shooting controls and disables the right hand's FightController; by
	/// 0.55 s the rifle is in hand and the hand re-enabled, and the spawner turns on before 1.55 s.
	/// </summary>
	[Fact]
	public void TheRifleIsPickedUpDrawnShotAndHolstered () {
		PLayerFireController rifle = Rifle ();
		GameObject gun = Make ("gun");
		gun.tag = "Gun";
		gun.AddComponent<Collider> ();
		Engine.Step ();
		Assert.True (gun == null && rifle.backRifle.activeSelf && rifle.pickButton.activeSelf);
		rifle.PickRifle ();
		Assert.True (PLayerFireController.isRiflePicked && rifle.ShootingControll.activeSelf && !rifle.fightControll.activeSelf);
		Assert.False (rifle.rightHand.GetComponent<FightController> ().enabled);
		Engine.Run (0.55f);
		Assert.True (rifle.handRifle.activeSelf && !rifle.backRifle.activeSelf && rifle.rightHand.GetComponent<FightController> ().enabled);
		Assert.False (rifle.bulletSpawner.gameObject.activeSelf);
		Engine.Run (1);
		Assert.True (rifle.bulletSpawner.gameObject.activeSelf);

		// A zombie at z = 21 ahead loses 8 of its 20 lives to one shot and records the boy's name;
		// the bullet is gone within 0.1 s. Holster brings back fight controls at once and the
		// rifle to the back within 1.05 s.
		Shooter zombie = Zombie (21);
		zombie.castleAttackPosition = level.boy.transform;
		rifle.Shoot ();
		Engine.Run (0.1f);
		Assert.Equal (12, zombie.lives);
		Assert.Equal ("simpleboy", zombie.targetName);
		Assert.Null (GameObject.Find ("bullet(Clone)"));
		rifle.Holster ();
		Assert.True (rifle.fightControll.activeSelf && !rifle.bulletSpawner.gameObject.activeSelf);
		Engine.Run (1.05f);
		Assert.True (rifle.backRifle.activeSelf && !rifle.handRifle.activeSelf);
	}

	/// <summary>
	/// A player helper takes no damage, while an animal loses 10, from 15 to 5, rather than the
	/// bullet's 8. ToggleLight flips the head light and shows the off sprite while it is on.
	/// </summary>
	[Fact]
	public void ShotsSpareHelpersCostAnimalsTenAndTheLightToggles () {
		PLayerFireController rifle = Rifle ();
		Shooter helper = Zombie (21);
		helper.amIPlayerHelper = true;
		rifle.Shoot ();
		Engine.Run (0.1f);
		Assert.Equal (20, helper.lives);
		Object.Destroy (helper.gameObject);
		GameObject deer = Make ("deer", null, 0, 0, 21);
		deer.tag = "animal";
		deer.AddComponent<Collider> ();
		deer.AddComponent<AnimalController> ().lives = 15;
		rifle.Shoot ();
		Engine.Run (0.1f);
		Assert.Equal (5, deer.GetComponent<AnimalController> ().lives);

		rifle.lightOn = new Sprite ();
		rifle.lightOff = new Sprite ();
		rifle.ToggleLight ();
		Assert.True (rifle.headLight.activeSelf);
		Assert.Same (rifle.lightOff, rifle.lightButton.GetComponent<Image> ().sprite);
		rifle.ToggleLight ();
		Assert.False (rifle.headLight.activeSelf);
		Assert.Same (rifle.lightOn, rifle.lightButton.GetComponent<Image> ().sprite);
	}

	/// <summary>
	/// Six inactive children under the left hand; the sixth appears once the box is taken. Reaching
	/// the dog at x = 4 first does nothing; the box at x = 8 is destroyed on contact, and returning
	/// to the dog opens success within 0.6 s.
	/// </summary>
	[Fact]
	public void TheDogCompletesTheLevelOnlyAfterTheBox () {
		PLayerFireController rifle = Rifle ();
		for (int i = 0; i < 6; i++) {
			Make ("carried", rifle.leftHand).SetActive (false);
		}
		foreach (string thing in new string[] { "dog", "box" }) {
			GameObject made = Make (thing, null, thing == "dog" ? 4 : 8, 0, 0);
			made.tag = thing;
			made.AddComponent<Collider> ();
		}
		Engine.Step ();
		level.boy.transform.position = new Vector3 (4, 0, 0);
		Engine.Run (1);
		Assert.False (level.dialogs.success.activeSelf);
		level.boy.transform.position = new Vector3 (8, 0, 0);
		Engine.Step ();
		Assert.Null (GameObject.Find ("box"));
		Assert.True (rifle.leftHand.transform.GetChild (5).gameObject.activeSelf);
		level.boy.transform.position = new Vector3 (4, 0, 0);
		Engine.Run (0.6f);
		Assert.True (level.dialogs.success.activeSelf);
	}

	/// <summary>
	/// Walking from the door at the origin to x = 5 does nothing until canJump is set; after that
	/// the camera turns to the door within 0.7 s, the shoot and pause buttons hide, and success
	/// opens within the next 6 s.
	/// </summary>
	[Fact]
	public void LeavingTheDoorAfterTheKillsSwitchesTheCameraThenSucceeds () {
		Rifle ();
		GameObject door = Make ("door");
		door.tag = "door";
		door.AddComponent<Collider> ();
		level.camera.GetComponent<CameraFollow> ().target2 = door.transform;
		level.dialogs.btn_Shoot.SetActive (true);
		level.dialogs.btn_Paused.SetActive (true);
		Engine.Step ();
		level.boy.transform.position = new Vector3 (5, 0, 0);
		Engine.Run (7);
		Assert.False (level.dialogs.success.activeSelf);
		level.rules.canJump = true;
		level.boy.transform.position = Vector3.zero;
		Engine.Step ();
		level.boy.transform.position = new Vector3 (5, 0, 0);
		Engine.Run (0.7f);
		Assert.Equal (door.transform, level.camera.GetComponent<CameraFollow> ().target);
		Assert.False (level.dialogs.btn_Shoot.activeSelf || level.dialogs.btn_Paused.activeSelf);
		Engine.Run (6);
		Assert.True (level.dialogs.success.activeSelf);
	}
}
