/*
 * Sticks to the first Enemy- or Knight-tagged trigger it enters that is not its shooter, by
 * stopping, turning kinematic and following it; hitting the ground, or 5 seconds passing, destroys
 * it.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
	[HideInInspector]
	public GameObject arrowOwner;

	void Start ()
	{
		Destroy (gameObject, 5f);
	}

	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Knight") {
			if (other.gameObject != arrowOwner) {
				GetComponent<Rigidbody> ().velocity = Vector3.zero;
				GetComponent<Rigidbody> ().isKinematic = true;
				transform.parent = other.gameObject.transform;
			}	
		} else if (other.gameObject.tag == "Battle ground") {
			Destroy (gameObject);
		}

	}
}
