/*
 * Drives the player's switch between fist fighting and rifle shooting, along with the head light,
 * shooting and level-end triggers. PickRifle and Holster swap the animator controller and play a
 * state. Update notices that state and starts a coroutine that moves the rifle model and finally
 * flips canChangeGun, which decides which of the two calls is allowed next. Pickups and goal
 * objects reached through triggers lead, after a delay, to the success dialog on the main camera's
 * GameDialogs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PLayerFireController : MonoBehaviour {

	public GameObject bullet;
	public GameObject ignition;
	public Transform bulletSpawner;
	public Sprite lightOn;
	public Sprite lightOff;
	[Space (10)]
	public RuntimeAnimatorController rifleAnimator;
	public RuntimeAnimatorController fightAnimator;
	[Space (10)]
	public GameObject headLight;
	public GameObject backRifle;
	public GameObject handRifle;
	public GameObject pickButton;
	public GameObject lightButton;
	public GameObject fightControll;
	public GameObject ShootingControll;
	public GameObject rightHand;
	public GameObject leftHand;
	public GameObject Foot;
	[Space (10)]
	public GameObject door;

	const int ANIMATION_LAYER = 0;

	/// <summary>
	/// Static, so other scripts can read whether the rifle is out; Start resets it because a static
	/// field keeps its value across scene loads.
	/// </summary>
	public static bool isRiflePicked = false; 
	/// <summary>
	/// Set when Update first sees the Pick state and cleared when it sees Holster, so each
	/// coroutine starts once per swap rather than on every frame the state lasts.
	/// </summary>
	private bool isPickStarted;
	private bool isLightOn;
	/// <summary>
	/// False while fists are in use and true once ChangeRifle has finished; PickRifle only acts
	/// when it is false and Holster only when it is true.
	/// </summary>
	private bool canChangeGun;
	/// <summary>
	/// Set by touching a box; a dog trigger completes the level only after that.
	/// </summary>
	private bool isPickedBox;

	[HideInInspector]
	public GameObject bulletClone;
	[HideInInspector]
	public GameObject ignitionClone;

	private void Start () {
		isRiflePicked = false;
		isPickStarted = false;
		isLightOn = false;
		canChangeGun = false;
		isPickedBox = false;
	}
	
	private void Update () {
		// The animator state on layer 0 is read every frame; a Pick state with no swap under way
		// starts moving the rifle to the hand.
		if (GetComponent<Animator> ().GetCurrentAnimatorStateInfo (ANIMATION_LAYER).IsName ("Pick") && !isPickStarted) {
			isPickStarted = true;
			StartCoroutine (ChangeRifle ());
		}
		if (GetComponent<Animator> ().GetCurrentAnimatorStateInfo (ANIMATION_LAYER).IsName ("Holster") && isPickStarted) {
			isPickStarted = false;
			StartCoroutine (ChangeRifleBack ());
		}
	}	
	private void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Gun") {
			Destroy (other.gameObject);
			backRifle.SetActive (true);
			pickButton.SetActive (true);
		}
		if (other.gameObject.tag == "box") {
			Destroy (other.gameObject);
			// Child 5 of the left hand is shown as the carried box.
			leftHand.transform.GetChild (5).gameObject.SetActive (true);
			isPickedBox = true;
		}
		if (other.gameObject.tag == "dog" && isPickedBox == true) {
			StartCoroutine (lvlComplete ());
		}
		if (other.gameObject.tag == "capture") {
			StartCoroutine (lvlComplete ());
		}
		if (other.gameObject.tag == "injection") {
			StartCoroutine (lvlComplete ());
		}
	}
	private void OnTriggerExit (Collider other) {
		// Leaving a door trigger only counts while the camera's TimeController allows jumping.
		if (other.gameObject.tag == "door" && GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().canJump == true) {
			StartCoroutine (SwitchCamera ());
		}
		if (other.gameObject.tag == "MainDoor" && GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().canJump == true) {
			StartCoroutine (SwitchCameraAndOpenDoor ());
		}
	}

	public void Shoot () {
		bulletClone = Instantiate (bullet, bulletSpawner.position, bulletSpawner.rotation);
		ignitionClone = Instantiate (ignition, bulletSpawner.position, bulletSpawner.rotation);
	}
	public void ToggleLight () {
		if (!isLightOn) {
			isLightOn = true;
			headLight.SetActive (true);
			// The button shows the opposite action, so with the light on it gets the lightOff
			// sprite.
			lightButton.GetComponent<Image> ().sprite = lightOff;
		} else {
			isLightOn = false;
			headLight.SetActive (false);
			lightButton.GetComponent<Image> ().sprite = lightOn;
		}
	}
	public void PickRifle () {
		if (!canChangeGun) {
			// The limb FightController scripts are turned off for the swap and turned back on by
			// ChangeRifle.
			leftHand.GetComponent<FightController> ().enabled = false;
			rightHand.GetComponent<FightController> ().enabled = false;
			Foot.GetComponent<FightController> ().enabled = false;
			isRiflePicked = true;
			GetComponent<Animator> ().runtimeAnimatorController = rifleAnimator;
			GetComponent<Animator> ().Play ("Pick");
			fightControll.SetActive (false);
			ShootingControll.SetActive (true);
		}
	}
	public void Holster () {
		if (canChangeGun) {
			// The bullet spawner is hidden at once; ChangeRifle shows it again only at the end of
			// a full pick.
			bulletSpawner.gameObject.SetActive (false);
			leftHand.GetComponent<FightController> ().enabled = false;
			rightHand.GetComponent<FightController> ().enabled = false;
			Foot.GetComponent<FightController> ().enabled = false;
			isRiflePicked = false;
			GetComponent<Animator> ().runtimeAnimatorController = fightAnimator;
			GetComponent<Animator> ().Play ("Holster");
			fightControll.SetActive (true);
			ShootingControll.SetActive (false);
		}
	}
	/// <summary>
	/// Runs 1.5 s in total: at 0.5 s the rifle moves from back to hand and the limbs fight again,
	/// and at 1.5 s the spawner appears and Holster becomes allowed.
	/// </summary>
	private IEnumerator ChangeRifle () {
		yield return new WaitForSeconds (0.5f);
		backRifle.SetActive (false);
		handRifle.SetActive (true);
		leftHand.GetComponent<FightController> ().enabled = true;
		rightHand.GetComponent<FightController> ().enabled = true;
		Foot.GetComponent<FightController> ().enabled = true;
		yield return new WaitForSeconds (1);
		bulletSpawner.gameObject.SetActive (true);
		canChangeGun = true;
	}
	/// <summary>
	/// Mirror of ChangeRifle with the delays swapped: the rifle is back on the back at 1 s, and
	/// PickRifle is allowed again at 1.5 s.
	/// </summary>
	private IEnumerator ChangeRifleBack () {
		yield return new WaitForSeconds (1);
		backRifle.SetActive (true);
		handRifle.SetActive (false);
		leftHand.GetComponent<FightController> ().enabled = true;
		rightHand.GetComponent<FightController> ().enabled = true;
		Foot.GetComponent<FightController> ().enabled = true;
		yield return new WaitForSeconds (0.5f);
		canChangeGun = false;
	}
	private IEnumerator SwitchCamera () {
		yield return new WaitForSeconds (0.6f);
		transform.GetComponent<Animator> ().SetBool ("Attacking",false);
		// The camera and its parents receive SetTar2, the shoot and pause buttons are hidden, and
		// the success dialog opens 6 s later.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().btn_Shoot.SetActive (false);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().btn_Paused.SetActive (false);
		yield return new WaitForSeconds (6f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}
	private IEnumerator SwitchCameraAndOpenDoor () {
		yield return new WaitForSeconds (0.6f);
		transform.GetComponent<Animator> ().SetBool ("Attacking",false);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().btn_Shoot.SetActive (false);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().btn_Paused.SetActive (false);
		// Turns the door to a local y angle of 60 at speed 50 with spring easing while the camera
		// switches.
		iTween.RotateTo (door, iTween.Hash ("speed", 50f, "y", 60f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (6f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}
	private IEnumerator lvlComplete () {
		yield return new WaitForSeconds (0.5f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}
}
