/*
 * Drives the player's melee. The attack methods enable one limb collider, play an animation and a
 * sound, and turn the player toward currentTarget when it is within 4 units. Limb collisions
 * during an Action-tagged animation spawn an effect at each contact point and cut the lives of the
 * enemy or animal that was hit. Each frame, Update picks currentTarget again from objects tagged
 * attackTag and plays a hit reaction on the player when that target lands an attack.
 */
using UnityEngine;

public class FightController : MonoBehaviour
{
	public GameObject Player;
	public GameObject rightHand;
	public GameObject leftHand;
	public GameObject foot;
	public GameObject byteEffect;

	AudioSource audio;

	public AudioClip punchSound;
	public AudioClip kickSound;
	public AudioClip reactSound;

	public string attackTag;

	[HideInInspector]
	public Transform currentTarget;
	GameObject[] Targets;
	GameObject gameManager;

	// Use this for initialization
	void Start ()
	{
		audio = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		findCurrentTarget ();

		if (currentTarget != null) {
			if (currentTarget.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Attacking")) {
				// The reaction needs the player in an idle-tagged state, the target's Shooter to
				// report a hit, and no rifle picked up.
				if (Player.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsTag ("idle") && currentTarget.GetComponent<Shooter> ().isPlayerHitted && !PLayerFireController.isRiflePicked) {
					currentTarget.GetComponent<AudioSource> ().PlayOneShot (punchSound);
					Player.GetComponent<Animator> ().Play ("React");
					Player.GetComponent<AudioSource> ().PlayOneShot (reactSound);
				}
			}
		}
	}

	void OnCollisionEnter (Collision col)
	{
		if (col.collider.tag == "Enemy") {
			if (Player.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsTag ("Action")) {

				foreach (ContactPoint contact in col.contacts) {
					// Spawns one effect per contact point and keeps it under the GameManager
					// object.
					GameObject byteeffect = Instantiate (byteEffect, contact.point, col.collider.transform.rotation);
					byteeffect.transform.parent = GameObject.Find ("GameManager").transform;
				}

				col.collider.GetComponent<Animator> ().Play ("React");
				audio.PlayOneShot (reactSound);
				col.collider.GetComponent<Shooter> ().lives -= 7.0f;
			
			}
		}

		//animal
		if (col.collider.tag == "animal") {
			if (Player.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsTag ("Action")) {

				foreach (ContactPoint contact in col.contacts) {
					GameObject byteeffect = Instantiate (byteEffect, contact.point, col.collider.transform.rotation);
					byteeffect.transform.parent = GameObject.Find ("GameManager").transform;
				}

				// AnimalController destroys the animal in its next Update once lives fall below 1.
				// An animal with 10 lives goes down in two hits (10, 5, 0).
				col.collider.GetComponent<AnimalController> ().lives -= 5;
			}
		}
	}

	//attacking animations
	public void Punch (bool isWolf)
	{
		// Enabling only the right hand's collider leaves it as the one limb that can collide.
		rightHand.GetComponent<CapsuleCollider> ().enabled = true;
		leftHand.GetComponent<CapsuleCollider> ().enabled = false;
		foot.GetComponent<CapsuleCollider> ().enabled = false;
		Player.GetComponent<Animator> ().Play ("Attacking");

		// The player turns only toward a target closer than 4 units. The aim point sits 0.35 below
		// the target, or 1.7 above it for a wolf.
		if (currentTarget && Vector3.Distance (Player.transform.position, currentTarget.position) < 4.0f) {
			if (!isWolf) {
				Player.transform.LookAt (new Vector3 (currentTarget.transform.position.x, currentTarget.transform.position.y - 0.35f, currentTarget.transform.position.z));
			} else {
				Player.transform.LookAt (new Vector3 (currentTarget.transform.position.x, currentTarget.transform.position.y + 1.7f, currentTarget.transform.position.z));
			}
		}
		audio.PlayOneShot (punchSound);
	}

	public void Punch2 (bool isWolf)
	{
		// For a wolf, the limb colliders keep whatever state earlier attacks left them in.
		if (!isWolf) {
			leftHand.GetComponent<CapsuleCollider> ().enabled = true;
			rightHand.GetComponent<CapsuleCollider> ().enabled = false;
			foot.GetComponent<CapsuleCollider> ().enabled = false;
		}

		Player.GetComponent<Animator> ().Play ("Punch2");
		audio.PlayOneShot (punchSound);

		if (currentTarget && Vector3.Distance (Player.transform.position, currentTarget.position) < 4.0f) {
			if (!isWolf) {
				Player.transform.LookAt (new Vector3 (currentTarget.transform.position.x, currentTarget.transform.position.y - 0.35f, currentTarget.transform.position.z));
			} else {
				Player.transform.LookAt (new Vector3 (currentTarget.transform.position.x, currentTarget.transform.position.y + 1.7f, currentTarget.transform.position.z));
			}
		}
	}

	public void Kick ()
	{
		foot.GetComponent<CapsuleCollider> ().enabled = true;
		leftHand.GetComponent<CapsuleCollider> ().enabled = false;
		rightHand.GetComponent<CapsuleCollider> ().enabled = false;
		Player.GetComponent<Animator> ().Play ("Kick");
		audio.PlayOneShot (kickSound);

		if (currentTarget && Vector3.Distance (Player.transform.position, currentTarget.position) < 4.0f) {
			Player.transform.LookAt (new Vector3 (currentTarget.transform.position.x, currentTarget.transform.position.y - 0.35f, currentTarget.transform.position.z));
		}
	}

	/// <summary>
	/// Keeps the current target while it is within 5 units. Otherwise it scans targets in array
	/// order, and each one nearer than all seen before replaces the held target while that target
	/// is over 5 units away. With the held target 8 units away and targets at 4.5 then 3, the 4.5
	/// one is taken and then kept.
	/// </summary>
	void findCurrentTarget ()
	{
		Targets = GameObject.FindGameObjectsWithTag (attackTag);
		float dist = Mathf.Infinity;

		foreach (GameObject currentObj in Targets) {
			if (Vector3.Distance (Player.transform.position, currentObj.transform.position) < dist && currentObj != null) {
				dist = Vector3.Distance (Player.transform.position, currentObj.transform.position);

				if (!currentTarget || currentTarget && Vector3.Distance (Player.transform.position, currentTarget.position) > 5.0f) {
					currentTarget = currentObj.transform;
				}
			}
		}
	}
}
