/*
 * Moves a fired bullet and applies its hit, removing the bullet after 5 s if nothing is struck.
 */
using UnityEngine;

public class PlayerFire : MonoBehaviour {

	public GameObject hitParticle;
	public float damage;

	[HideInInspector]
	public GameObject hitClone;

	private void Start () {
		Destroy (gameObject, 5);
	}	
	private void Update () {
		// Moves 10 units along its own forward axis each frame, so speed depends on frame rate.
		transform.Translate (Vector3.forward * 10);
	}	
	private void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Enemy") {
			print ("hurra!");
			hitClone = Instantiate (hitParticle, transform.position, transform.rotation);
			other.GetComponent<Animator> ().Play ("React");
			//if I am not player helper I am able to damage
			if (!other.GetComponent<Shooter>().amIPlayerHelper)
			{
				other.GetComponent<Shooter>().ApplyDamage(damage);
			}
			Destroy (gameObject);
		}
		if (other.gameObject.tag == "animal") {
			print ("hurra!");
			hitClone = Instantiate (hitParticle, transform.position, transform.rotation);
			// Animals lose a fixed 10 lives; the damage field only applies to Enemy hits.
			other.GetComponent<AnimalController> ().lives -= 10;
			Destroy (gameObject);
		}
	}
}
